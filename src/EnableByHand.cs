/*
 * Interacting turns the enableObjects on and the disableObjects off, then can empty the player's
 * hand, set this object's tag to Untagged and mark a quest complete, all through the shared
 * GameController2 instance.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class EnableByHand : InteractiveObject
{
	/// <summary>
	/// Any value above -1 is passed to QuestComplete as a quest index; -1 skips the quest step.
	/// </summary>
	public int completedQuest = -1;
	public GameObject[] enableObjects;
	public GameObject[] disableObjects;
	public bool resetObjectInHand;
	public bool resetTag;
	
	private string gameObjectTag = "Untagged";
	
	private void Start()
	{
	}
	
	public override void EventWorked()
	{
		foreach (GameObject go in enableObjects) {
			go.SetActive(true);
		}
		
		foreach (GameObject go in disableObjects) {
			go.SetActive(false);
		}
		
		if (resetObjectInHand) {
			GameController2.Instance.productTypeInHand = ProductType.None;
			GameController2.Instance.iconObjectInHand.SetActive(false);
		}
		
		if (resetTag) {
			gameObject.tag = gameObjectTag;
		}
		
		if (completedQuest > -1) {
			GameController2.Instance.quests.QuestComplete(completedQuest);
		}
	}
}
