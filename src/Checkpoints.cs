/*
 * Shows checkpoints one at a time in array order, counting triggers. Each trigger activates the
 * next checkpoint, reports the new count to MAIN and aims the look-at target at it; after the last
 * one it reports a finish instead.
 */
using UnityEngine;

public class Checkpoints : MonoBehaviour
{
	public Transform[] checkpoints;

	private GameObject main;
	private int countFindedCheckpoints;

	void Start()
	{
		main = GameObject.FindGameObjectWithTag("MAIN");
		// Needs at least one checkpoint; only the first is activated here.
		checkpoints[0].gameObject.SetActive(true);
		main.GetComponent<GameController>().SetLookAtPoint(checkpoints[0]);
	}

	void CheckpointTriggered()
	{
		NextCheckpoint();
	}

	void NextCheckpoint()
	{
		countFindedCheckpoints += 1;

		// With three checkpoints, the first two triggers reveal indices 1 and 2, and the third
		// makes the count 3 and sends FinishLineTriggered with "3".
		if (countFindedCheckpoints < checkpoints.Length)
		{
			checkpoints[countFindedCheckpoints].gameObject.SetActive(true);
			main.SendMessage("CheckpointTriggered", countFindedCheckpoints.ToString());
			main.GetComponent<GameController>().SetLookAtPoint(checkpoints[countFindedCheckpoints]);
		}
		else
		{
			main.SendMessage("FinishLineTriggered", countFindedCheckpoints.ToString());
		}
	}
}
