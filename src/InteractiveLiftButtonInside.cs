/*
 * Passes this inside button's floor and the ring clip's length to the lift controller.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class InteractiveLiftButtonInside : InteractiveObject
{
	public int floor;
	
	public override void EventWorked()
	{
		Analytics.CustomEvent("Press Lift Button Inside");
		GameController2.Instance.liftController.PressButtonInside(floor, ringClip.length);
	}
}
