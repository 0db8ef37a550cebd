/*
 * Moves the player through an entrance. It teleports the player rig to outPoint and turns the
 * camera pivot to its rotation, toggles the object lists, and can move podezd to spawnPoint. It
 * then resizes the AI spawn distances on CreateAI.Instance for street or home.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class InteractiveEntrance : InteractiveObject
{
	public Transform outPoint;
	public GameObject[] enabledObjects;
	public GameObject[] disabledObjects;
	public bool insideHome;
	
	public CreateAI aiSpawner;
	[Space(5)]
	public Transform spawnPoint;
	public Transform podezd;

	public override void EventWorked()
	{
		// The root moves so the whole rig follows, while only the raycast's parent takes the new
		// rotation.
		Transform playerMechanicsTransform = GameController2.Instance.playerRaycast.transform.root;
		Transform cameraPoint = GameController2.Instance.playerRaycast.transform.parent;
		playerMechanicsTransform.position = outPoint.position;
		cameraPoint.rotation = outPoint.rotation;
		
		foreach (GameObject go in enabledObjects) {
			go.SetActive(true);
		}
		foreach (GameObject go in disabledObjects) {
			go.SetActive(false);
		}
		if (spawnPoint && podezd) {
			podezd.position = spawnPoint.position;
		}
		
		// insideHome means the player is leaving for the street, so vehicles spawn at 100–140 and
		// people within 100. Going in narrows these to 10–100 and 50.
		if (insideHome) {
			CreateAI.Instance.minDistanceVehicle = 100.0f;
			CreateAI.Instance.maxDistanceVehicle = 140.0f;
			CreateAI.Instance.maxDistanceHuman = 100.0f;
			Analytics.CustomEvent("Player go to street");
		} else {
			CreateAI.Instance.minDistanceVehicle = 10.0f;
			CreateAI.Instance.maxDistanceVehicle = 100.0f;
			CreateAI.Instance.maxDistanceHuman = 50.0f;
			Analytics.CustomEvent("Player go to home");
		}

		PlaySound();
		
		if (helpTrigger) {
			helpTrigger.DisableTrigger();
		}
	}
}
