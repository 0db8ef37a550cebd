/*
 * Each click plays the sound and toggles the fan's Rotatefan component on or off.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class InteractiveFan : InteractiveObject
{
	public Rotatefan rotateFan;
	public override void EventWorked()
	{
		PlaySound();
		rotateFan.enabled = !rotateFan.enabled;
		Analytics.CustomEvent("Fan interaction");
	}
}
