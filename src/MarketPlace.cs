using UnityEngine;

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
		GetComponent<CarRepair>().car = GetGameController().GetPlayerCar().gameObject;
		GetComponent<CarRepair>().Repair();
	}
	
	GameController GetGameController() {
		return GameObject.FindGameObjectWithTag("MAIN").GetComponent<GameController>();
	}
}
