/*
 * Hides a trigger and activates its next objects, either on player entry or by an external call,
 * and saves that per num in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Highlight : MonoBehaviour {
    public int num;
    public GameObject[] next;
    public bool disableByEvent = true;

	private string playerFpsTag = "PlayerFPS";
    private void OnEnable()
	{
	    // A stored 3 means it already fired, so it hides again on enable.
	    if (PlayerPrefs.GetInt("Trigger" + num, 0) == 3) DisableTrigger();
    }

	private void OnTriggerEnter(Collider other)
	{
		// With disableByEvent set, player entry is ignored.
		if (other.CompareTag(playerFpsTag) && !disableByEvent)
		{
			DisableTrigger();
		}
	}

	public void DisableTrigger()
	{
		gameObject.SetActive(false);

		if (next != null && next.Length > 0)
		{
			foreach (var item in next)
			{
				item.SetActive(true);
			}
		}

		PlayerPrefs.SetInt("Trigger" + num, 3);
	}
}
