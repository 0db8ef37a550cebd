/*
 * On the Player's entry, the checkpoint marks itself triggered, hides itself, notifies its parent
 * and becomes the reset point.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour
{
	public bool isTriggered;

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			isTriggered = true;
			// Deactivating first keeps the checkpoint from firing twice.
			gameObject.SetActive(false);
			transform.parent.SendMessage("CheckpointTriggered");
			GameObject.FindGameObjectWithTag("MAIN").GetComponent<GameController>().SetResetPoint(transform);
		}
	}
}
