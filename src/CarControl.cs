/*
 * Holds the current car's controller so the car can be switched on or off, and cycles which camera
 * is active.
 */
using UnityEngine;

public class CarControl : MonoBehaviour {
	
	public GameObject[] cameras;
	
	private RCC_CarControllerV3 carController;
	private int curCamera;
	
	void SetCar(GameObject car) {
		carController = car.GetComponent<RCC_CarControllerV3>();
	}
	
	void EnableCar() {
		carController.enabled = true;
	}
	
	void DisableCar() {
		carController.enabled = false;
	}
	
	void ChangeCam() {
		// With two cameras, curCamera goes 0 → 1 → 0. Exactly one camera stays active after each
		// call.
		curCamera = (curCamera + 1) % cameras.Length;
		for(int i = 0; i < cameras.Length; i++) {
			cameras[i].SetActive(i == curCamera);
		}
	}
}
