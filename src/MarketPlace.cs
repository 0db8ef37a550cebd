using UnityEngine;

/// <summary>
/// Registers itself with GameController while the Player-tagged car is inside its trigger, and
/// clears the registration on exit. Buying repairs the player's car through the CarRepair on the
/// same object.
/// </summary>
public class MarketPlace : MonoBehaviour {
	
	public Sprite curBuyBtnImage;
	
	void OnTriggerEnter(Collider other) {
		if(other.CompareTag("Player")) {
			GetGameController().SetMarket(this);
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.CompareTag("Player")) {
			GetGameController().SetMarket(null);
		}
	}
	
	public void Buying() {
		CarRepair repair = GetComponent<CarRepair>();
		repair.car = GetGameController().GetPlayerCar().gameObject;
		repair.Repair();
	}
	
	GameController GetGameController() {
		// This depends on the object tagged MAIN carrying GameController.
		return GameObject.FindGameObjectWithTag("MAIN").GetComponent<GameController>();
	}
}
