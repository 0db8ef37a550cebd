/*
 * Handles a piece of home electronics in two roles. As a helper, and only while something is held,
 * it takes the item from the hand, removes the car copy and finishes setup for the type. Otherwise
 * a click plays the piano or speaker clip, or opens the TV ads dialog.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Analytics;

public class InteractiveElectronicsHome : InteractiveObject
{
	public ElectronicType type;
	
	private string gameObjectTag = "Untagged";
	
	public override void EventWorked()
	{
		if (isHelper) {
			if (GameController2.Instance.iconObjectInHand.activeSelf) {
				RestoreMaterial();
				GameController2.Instance.iconObjectInHand.SetActive(false);
				GameController2.Instance.electronicsInCar.HideElectronics();
				isHelper = false;
				// Only these three types reset their tag to Untagged on placement; a TV with TVAds
				// is switched on instead.
				if (type == ElectronicType.Monitor || type == ElectronicType.Notebook || type == ElectronicType.Printer) {
					gameObject.tag = gameObjectTag;
				}
				if (type == ElectronicType.TV && GetComponent<TVAds>()) {
					GetComponent<TVAds>().TvOn();
				}
				Analytics.CustomEvent("Put Electronics in Home");
			}
		} else {
			// Types other than Piano, TV and Speaker do nothing on click.
			switch (type) {
				case ElectronicType.Piano:
					if (ringClip) {
						PlaySound3D(ringClip);
						if (GetComponent<AchiveEvent>() && GetComponent<AchiveEvent>().achiveType == AchiveType.Piano ) {
							// The delay equals the clip length, so the achievement comes once the
							// tune has finished.
							StartCoroutine(GetAchivePiano(ringClip.length));
						}
					}
					break;
				case ElectronicType.TV:
					if (!GameController2.Instance.dialogShowAds.activeSelf) {
						GameController2.Instance.dialogShowAds.SetActive(true);
						Analytics.CustomEvent("Open dialogShowAds TV");
					}
					break;
				case ElectronicType.Speaker:
					if (ringClip) {
						PlaySound3D(ringClip);
						Analytics.CustomEvent("Listen Music from Speakers");
					}
					break;
			}
		}
	}
	
	IEnumerator GetAchivePiano(float delay)
	{
		yield return new WaitForSeconds(delay);
		GameController2.Instance.achives.GetAchive(GetComponent<AchiveEvent>().achiveType);
	}
}
