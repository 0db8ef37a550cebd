/*
 * Flips the material's emission between black and white; any colour other than black switches it
 * to black. Every renderer using mat changes with it.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class InteractiveLight : InteractiveObject
{
	public Material mat;
	public override void EventWorked()
	{
		PlaySound();
		if (mat.GetColor("_EmissionColor") == Color.black) {
			mat.SetColor("_EmissionColor", Color.white);
		} else {
			mat.SetColor("_EmissionColor", Color.black);
		}
		Analytics.CustomEvent("Lamp interactive");
	}
}
