/*
 * Garage scene logic: steps through the cars array with wraparound and shows one car at a time. It
 * keeps the unlocked and selected cars in PlayerPrefs (Car{n}Open and SelectedCarIndex) and tells
 * GarageGUIController which buttons and labels to show. Buying takes two steps: OnBtnBuy only
 * checks the price and opens a dialog, and PlayerBuyCar takes the money and unlocks the car. Each
 * shown car's transform is handed to TuningController2.
 */
using UnityEngine;

public class GarageController : MonoBehaviour {
	
	public GameObject[] cars;
	public TuningController2 tuningCtrl2;
	
	/// <summary>
	/// curCarIndex is the car on display; selCarIndex is the car saved for play. They differ while
	/// browsing.
	/// </summary>
	private int curCarIndex;
	private int selCarIndex;
	private GarageGUIController guiController;
	private PlayerMoney2 money;
	
	public int freeCoinsReward = 1000;
	
	private string menuSceneName = "menu2";
	
	void Start() {
		guiController = GetComponent<GarageGUIController>();
		money = GetComponent<PlayerMoney2>();
		if(PlayerPrefs.HasKey("SelectedCarIndex")) {
			selCarIndex = PlayerPrefs.GetInt("SelectedCarIndex");
		}
		curCarIndex = selCarIndex;
		ShowCar(curCarIndex);
	}
	
	void Update() {
		if(Input.GetKeyUp(KeyCode.Escape)) {
			Application.LoadLevel(menuSceneName);
		}
	}
	
	public void OnBtnExit() {
		// The Escape key in Update loads the menu without this save.
		tuningCtrl2.SaveConfig();
		Application.LoadLevel(menuSceneName);
	}
	
	public void OnBtnNext() {
		// With 3 cars, Next goes 2→3→0 and Prev goes 0→-1→2.
		curCarIndex++;
		if(curCarIndex == cars.Length) {
			curCarIndex = 0;
		}
		ShowCar(curCarIndex);
	}
	
	public void OnBtnPrev() {
		curCarIndex--;
		if(curCarIndex == -1) {
			curCarIndex = cars.Length-1;
		}
		ShowCar(curCarIndex);
	}
	
	public void OnBtnBuy() {
		int plMoney = money.money;
		int cPrice  = cars[curCarIndex].GetComponent<CarLocked>().carPrice;
		if(plMoney >= cPrice) {
			guiController.ShowDialogBuying();
		}else {
			guiController.ShowDialogNoMoney();
		}
	}
	
	public void FreeCoinsReward() {
		money.AddMoney(freeCoinsReward);
	}
	
	public void OnBtnFreeCoins() {
		guiController.ShowDialogFreeCoins();
	}
	
	public void OnBtnShowRewardedVideo() {
		if(AdsManager.Instance) {
			AdsManager.Instance.ShowAdsRewardMoney();
		}
	}
	
	public void OnBtnSelect() {
		selCarIndex = curCarIndex;
		PlayerPrefs.SetInt("SelectedCarIndex", selCarIndex);
		ShowCar(curCarIndex);
	}
	
	void ShowCar(int index) {
		foreach(GameObject car in cars) {
			car.SetActive(false);
		}
		cars[index].SetActive(true);
		
		CheckCarLock();
		tuningCtrl2.SetCurrentCar(cars[index].transform);
	}
	
	/// <summary>
	/// The prefab's lock flag is checked first. A saved value of 1 unlocks the car, while 0 or no
	/// key keeps it locked; once unlocked in memory, PlayerPrefs is not read again.
	/// </summary>
	void CheckCarLock() {
		CarLocked cLocked = cars[curCarIndex].GetComponent<CarLocked>();
		if(cLocked.carLocked) {
			int locked = 0;
			if(PlayerPrefs.HasKey("Car" + curCarIndex + "Open")) {
				locked = PlayerPrefs.GetInt("Car" + curCarIndex + "Open");
			}
			if(locked == 0) {
				cLocked.carLocked = true;
			}else if(locked == 1) {
				cLocked.carLocked = false;
			}
		}
		
		if(cLocked.carLocked) {
			guiController.CarLocked(true);
			guiController.SetPrice(cLocked.carPrice);
		}else {
			guiController.CarLocked(false);
			CheckCarSelect();
		}
	}
	
	void CheckCarSelect() {
		if(curCarIndex == selCarIndex) {
			guiController.CarSelected(true);
		}else {
			guiController.CarSelected(false);
		}
	}
	
	public void PlayerBuyCar() {
		int cPrice = cars[curCarIndex].GetComponent<CarLocked>().carPrice;
		money.AddMoney(-cPrice);
		// Persisting the flag keeps the car unlocked in later visits to the garage.
		PlayerPrefs.SetInt("Car" + curCarIndex + "Open", 1);
		cars[curCarIndex].GetComponent<CarLocked>().carLocked = false;
		ShowCar(curCarIndex);
	}
	
	public Transform GetCarTransform() {
		return cars[curCarIndex].transform;
	}
}
