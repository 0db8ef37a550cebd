/*
 * Passes this outside button's floor and the ring clip's length to the lift controller.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class InteractiveLiftButtonOutside : InteractiveObject
{
	public int floor;
	
	public override void EventWorked()
	{
		Analytics.CustomEvent("Press Lift Button Outside");
		GameController2.Instance.liftController.PressButtonOutside(floor, ringClip.length);
	}
}
