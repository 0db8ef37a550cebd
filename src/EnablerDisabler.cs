/*
 * When the Player enters the trigger, deactivates every listed object that is still active.
 */
using UnityEngine;

public class EnablerDisabler : MonoBehaviour
{
	public GameObject[] disableGO;

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Nothing is reactivated here, so each object stays off after the first entry.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" && disableGO.Length > 0)
		{
			foreach (GameObject go in disableGO)
			{
				if (go.activeSelf == true)
				{
					go.SetActive(false);
				}
			}
		}
	}

}
