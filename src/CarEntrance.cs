using UnityEngine;

/// <summary>
/// Records whether the PlayerFPS-tagged walking player is inside this trigger.
/// </summary>
public class CarEntrance : MonoBehaviour {
	
	public bool onTriggerEnter;
	
	void OnTriggerEnter(Collider other) {
		if(other.CompareTag("PlayerFPS")) {
			onTriggerEnter = true;
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.CompareTag("PlayerFPS")) {
			onTriggerEnter = false;
		}
	}
}
