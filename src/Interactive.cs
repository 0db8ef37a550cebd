using UnityEngine;

/// <summary>
/// Toggles the hazard lights through the first CarLights2 found in the scene.
/// </summary>
public class Interactive : MonoBehaviour {
	
	public bool door_LF_opened;
	
	private bool emergencyLightOn;
	
	public void EmergencLightOn() {
		emergencyLightOn = !emergencyLightOn;
		// With several cars each holding a CarLights2, FindObjectOfType picks just one of them.
		FindObjectOfType<CarLights2>().EmergencLightOn(emergencyLightOn);
	}
}
