/*
 * A key that the player can pick up or put in place. OnEnable hides it if its door is already
 * unlocked. With empty hands a plain key goes into the hand and marks its extra key. With a key in
 * hand, a helper slot takes it and can complete a quest.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class InteractiveKey : InteractiveObject
{
	public int num;
	public Sprite icon;
	public int numExtra = -1;
	public int completedQuest = -1;
	
	private ProductType productType = ProductType.Keys;

	private void OnEnable()
	{
		// Checking Length avoids indexing an empty doorIsOpen array.
		if (GameController2.Instance.doorIsOpen.Length > 0 && GameController2.Instance.doorIsOpen[num]) {
			gameObject.SetActive(false);
		}
	}

	public override void EventWorked()
	{
		if (GameController2.Instance.iconObjectInHand.activeSelf) {
			if (!isHelper) {
				GameController2.Instance.dialogHandsBusy.SetActive(true);
			} else {
				RestoreMaterial();
				GameController2.Instance.iconObjectInHand.SetActive(false);
				GameController2.Instance.productTypeInHand = ProductType.None;
				isHelper = false;
				Analytics.CustomEvent("Interactive Key Helper " + num);
				if (completedQuest > -1) {
					GameController2.Instance.quests.QuestComplete(completedQuest);
				}
			}
		} else {
			// A helper clicked with empty hands does nothing.
			if (!isHelper) {
				GameController2.Instance.SetObjectInHand(icon, num, productType);
				if (numExtra > -1 && GameController2.Instance.keys.keys[numExtra]) {
					GameController2.Instance.keys.Helper(numExtra);
				}
				gameObject.SetActive(false);
				Analytics.CustomEvent("Interactive Key Taked " + num);
				if (helpTrigger) {
					helpTrigger.DisableTrigger();
				}
			}
		}
	}
}
