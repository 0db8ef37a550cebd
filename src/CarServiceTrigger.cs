using UnityEngine;

/// <summary>
/// Relays trigger entry and exit to the car service, with inPlace true on enter and false on exit.
/// </summary>
public class CarServiceTrigger : MonoBehaviour {
	
	public CarService carService;
	
	void OnTriggerEnter(Collider other) {
		Send(other, true);
	}
	
	void OnTriggerExit(Collider other) {
		Send(other, false);
	}
	
	void Send(Collider other, bool inPlace) {
		if(other.CompareTag("Player")) {
			// Other tags send nothing, so only the car and the walking player count.
			carService.SendMessage("InPlace", inPlace);
		}else if(other.CompareTag("PlayerFPS")) {
			carService.SendMessage("PlayerFpsInPlace", inPlace);
		}
	}
}
