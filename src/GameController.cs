/*
 * Runs a driving level. Awake activates the saved car and, in race mode, loads the saved level;
 * the class then tracks money, the race timer, checkpoints and win or lose. It calls GUIController
 * directly and reaches other components on the same GameObject through SendMessage (SetCar,
 * DisableCar, EnableCar, ChangeCam, SetControlType). Progress persists in PlayerPrefs:
 * SelectedCarIndex, CurrentLevel, a per-scene completion flag, and playerLevel for the loading
 * scene. playerInCar and carMayMove together decide when EnableCar is sent.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {

	
	public  bool      isFreeRide;
	public  Transform startPoint;
	public  float     timeToWin;
	public  int       rewardForCheckpoint;
	public  int       rewardForWin;
	public  int       rewardForAds;
	
	public  GameObject[] cars;
	
	public  GameObject playerFirstPerson;
	public  GameObject driverCamera;
	public  GameObject playerCamera;
	public  GameObject driverFrontPos;
	
	public  int levelsCount;
	public  CpController cpController;
	public  Interactive interactive;
	
	/// <summary>
	/// Set only by StartTimer. Checkpoints and the finish line are ignored until then, so in
	/// free-ride, where SetControlType skips StartTimer, they do nothing.
	/// </summary>
	[HideInInspector]
	public  bool timerStarted;
	
	private GUIController guiCtrl;
	private Timer         timer;
	private PlayerMoney2  money;
	private GameObject    curCar;
	private Transform     resetPoint;
	private Transform     lookAtPoint;
	private int           curLevel;
	private bool          isGameOver;
	private bool          isPause;
	private GameObject    spawnPoint;
	private MarketPlace   curMarket;
	
	public  GasStation    gasStation;
	
	string loadingScene = "loading";
	string menuScene    = "menu";
	
	[HideInInspector]
	public bool playerInCar = true;
	private bool carMayMove = true;
	
	void Awake() {
		// LoadCar needs only startPoint and SendMessage, so it can run before the component
		// references below are fetched.
		LoadCar();
		guiCtrl = GetComponent<GUIController>();
		timer   = GetComponent<Timer>();
		money   = GetComponent<PlayerMoney2>();
		if(!isFreeRide) {
			SetLevel();
		}
		spawnPoint = GameObject.Find("CarDoor");
		// Invoke runs on scaled time, so pausing before 5 seconds delays the music.
		Invoke("Music", 5f);
	}
	
	void Music()
	{
		PlayMusic(true);
	}
	
	void Start() {
		timer.SetTime(timeToWin);
		DisplayCpCounter("0");
		interactive = FindObjectOfType<Interactive>();
		guiCtrl.enterExitCarBtn.SetActive(false);
	}
	
	/// <summary>
	/// Reached when a rewarded ad could not be shown. A failed request opens the no-connection
	/// dialog; otherwise the no-video dialog opens.
	/// </summary>
	IEnumerator CheckInternetConnection() {
		WWW www = new WWW("http://google.com");

		yield return www;
		
		if(www.error != null) {
			guiCtrl.noConnectionDialog.SetActive(true);
		}else {			
			guiCtrl.noVideoDialog.SetActive(true);
		}
	}
	
	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape) && !isGameOver) {
			SetPause();
		}
		
		if(Input.GetKeyUp(KeyCode.Q)) {
			ExitFromCar();
		}
		if(Input.GetKeyUp(KeyCode.E)) {
			EnterToCar();
		}
		
		if(curMarket && Input.GetKeyUp(KeyCode.B)) {
			BuySomething();
		}
	}
	
	/// <summary>
	/// A missing key selects car 0, and a saved index beyond the cars array throws
	/// IndexOutOfRangeException.
	/// </summary>
	void LoadCar() {
		int index = 0;
		if(PlayerPrefs.HasKey("SelectedCarIndex")) {
			index = PlayerPrefs.GetInt("SelectedCarIndex");
		}
		
		foreach(GameObject car in cars) {
			car.SetActive(false);
		}
		curCar = cars[index];
		curCar.SetActive(true);
		curCar.transform.position = startPoint.position;
		curCar.transform.rotation = startPoint.rotation;
		
		SetResetPoint(startPoint);
		SendMessage("SetCar", curCar);
	}
	
	void SetLevel() {
		if(PlayerPrefs.HasKey("CurrentLevel")) {
			curLevel = PlayerPrefs.GetInt("CurrentLevel");
		}
		cpController.SetLevel(curLevel);
	}
	
	void SaveLevel() {
		// Wraps around: with levelsCount 3, level 2 becomes 3 and then 0.
		curLevel++;
		if(curLevel >= levelsCount) {
			curLevel = 0;
		}
		PlayerPrefs.SetInt("CurrentLevel", curLevel);
	}
	
	public void StartTimer() {
		timerStarted = true;
		timer.StartTimer();
		guiCtrl.ShowExpandingMessage(Strings.go);
	}
	
	public void CheckpointTriggered(string msg) {
		if(timerStarted && !isGameOver) {
			
			// The field is updated before paying, so the first checkpoint already pays the grown
			// value. Starting from 100, successive payouts are 200, 400, 800, 925, 1050, 1175,
			// 1300, 1550, 1800, 2050, 2300, then 2500 from there on. A start of 0 stays 0.
			if(rewardForCheckpoint < 500) {
				rewardForCheckpoint = rewardForCheckpoint * 2;
			}else if(500 <= rewardForCheckpoint && rewardForCheckpoint < 1250) {
				rewardForCheckpoint += 125;
			}else if(1250 <= rewardForCheckpoint && rewardForCheckpoint < 2500) {
				rewardForCheckpoint = Mathf.Min(rewardForCheckpoint + 250, 2500);
			}else if(2500 <= rewardForCheckpoint) {
				rewardForCheckpoint = 2500;
			}
			
			money.AddMoney(rewardForCheckpoint);
			guiCtrl.ShowFloatingMessage("+" + rewardForCheckpoint);
			
			DisplayCpCounter(msg);
			// Each checkpoint adds a quarter of timeToWin; with 60 it adds 15.
			timer.AddTimer(timeToWin * 0.25f);
		}
	}
	
	public void FinishLineTriggered(string msg) {
		// The finish counts only after the timer has started and while time remains.
		if(timerStarted && timer.GetTime() > 0) {
			timer.SaveTime();
			DisplayCpCounter(msg);
			isGameOver = true;
			if(!isFreeRide) {
				SaveLevel();
			}
			StartCoroutine("PlayerWin");
		}
	}
	
	public void DisplayCpCounter(string msg) {
		guiCtrl.ShowCPCounter(msg);
	}
	
	public bool AddMoney(int _money) {
		// Negative amounts are spending. With a balance of 300, AddMoney(-500) shows "NO MONEY",
		// returns false and leaves the balance unchanged. Zero and positive amounts always
		// succeed.
		if(_money < 0) {
			if(money.money >= Mathf.Abs(_money)) {
				money.AddMoney(_money);
				return true;
			}else {
				guiCtrl.SendMessage("ShowMessage", "NO MONEY");
				return false;
			}
		}
		money.AddMoney(_money);
		return true;
	}
	
	public int GetMoney() {
		return money.money;
	}
	
	public void PoliceStopedCar() {
		carMayMove = false;
		SendMessage("DisableCar");
	}
	
	public void PoliceTakedMoney(int cost) {
		// Takes the fine, or the whole balance if it is short: with 200 and a cost of 500, 200 is
		// removed, leaving 0.
		if(money.money >= Mathf.Abs(cost)) {
			money.AddMoney(-cost);
		}else {
			money.AddMoney(-money.money);
		}
		carMayMove = true;
		// carMayMove was just set, so this reduces to playerInCar; a player on foot gets EnableCar
		// later from EnterToCar.
		if(playerInCar && carMayMove) {
			SendMessage("EnableCar");
		}
	}
	
	void TimeIsOut() {
		isGameOver = true;
		StartCoroutine("PlayerLose");
	}
	
	IEnumerator PlayerWin() {
		guiCtrl.WinMessage();
		money.AddMoney(rewardForWin);
		guiCtrl.ShowFloatingMessage("+" + rewardForWin);
		// The key is the scene name plus "Complete", so each scene keeps its own completion flag.
		PlayerPrefs.SetInt(Application.loadedLevelName + "Complete", 1);
		yield return new WaitForSeconds(1.0f);
		guiCtrl.WinMessage();
	}
	
	IEnumerator PlayerLose() {
		guiCtrl.LoseMessage();
		yield return new WaitForSeconds(1.0f);
		guiCtrl.LoseMessage();
	}
	
	public void ShowRewardedVideo() {
		if(AdsManager.Instance) {
			if(!AdsManager.Instance.ShowAdsRewardMoney()) {
				StartCoroutine("CheckInternetConnection");
			}
		}
	}
	
	public void MoneyReward() {
		money.AddMoney(rewardForAds);
	}
	
	public void OnBtnRestart() {
		// Resets the near-zero pause scale and unmuted audio before loading; the loading scene is
		// given this scene's name through playerLevel.
		Time.timeScale = 1;
		AudioListener.pause = false;
		PlayerPrefs.SetString("playerLevel", Application.loadedLevelName);
		Application.LoadLevel(loadingScene);
	}
	
	public void OnBtnMenu() {
		Time.timeScale = 1f;
		AudioListener.pause = false;
		Application.LoadLevel(menuScene);
	}
	
	public void SetPause() {
		isPause = !isPause;
		AudioListener.pause = isPause;
		guiCtrl.Pause(isPause);
		if(isPause) {
			// Scaled time nearly stops, so WaitForSeconds coroutines and Invoke stall until
			// resume. Restart and menu reset the scale to 1.
			Time.timeScale = 0.000000001f;
		}else {
			Time.timeScale = 1f;
		}
	}
	
	public void SetResetPoint(Transform point) {
		resetPoint = point;
	}
	
	public void SetLookAtPoint(Transform point) {
		lookAtPoint = point;
	}
	
	/// <summary>
	/// Lifts the car by one unit on each axis and keeps only its yaw, which rights a car lying on
	/// its side or roof.
	/// </summary>
	public void ResetCar() {
		curCar.transform.position += Vector3.one;
		curCar.transform.rotation = Quaternion.Euler(0f, curCar.transform.rotation.eulerAngles.y, 0f);
	}
	
	/// <summary>
	/// Arrives by SendMessage from GUIController.OnBtnSelectControl, so the race timer starts once
	/// a control scheme is picked.
	/// </summary>
	void SetControlType(int type) {
		if(type > -1) {
			if(!isFreeRide) {
				StartTimer();
			}
		}
	}
	
	public void ChangeCamera() {
		SendMessage("ChangeCam");
	}
	
	public void EnterExitCar() {
		if(playerInCar) {
			ExitFromCar();
		}else {
			EnterToCar();
		}
	}
	
	/// <summary>
	/// Places the player at the CarDoor object, swaps to the on-foot camera, disables the car,
	/// lowers the music to 0.3 and stops gasoline use.
	/// </summary>
	void ExitFromCar() {
		if(playerInCar) {
			playerFirstPerson.SetActive(true);
			playerFirstPerson.transform.position = spawnPoint.transform.position;
			playerFirstPerson.transform.rotation = Quaternion.identity;
			
			CameraEnable(driverCamera, false);
			CameraEnable(playerCamera, true);
			driverFrontPos.SetActive(false);
			
			SendMessage("DisableCar");
			
			MusicVolUp(false);
			playerInCar = false;
			guiCtrl.ShowPedals(playerInCar);
			
			FindObjectOfType<Gasoline>().SpendGasoline(false);
		}
	}
	
	void EnterToCar() {
		// Entry needs the CarEntrance trigger on CarDoor to report contact and the player to be on
		// foot.
		if(spawnPoint.GetComponent<CarEntrance>().onTriggerEnter && !playerInCar) {
			playerFirstPerson.SetActive(false);
			CameraEnable(driverCamera, true);
			CameraEnable(playerCamera, false);
			driverFrontPos.SetActive(true);
			
			// While police hold the car, carMayMove is false and the car stays disabled until
			// PoliceTakedMoney.
			if(carMayMove) {
				SendMessage("EnableCar");
			}
			
			MusicVolUp(true);
			playerInCar = true;
			guiCtrl.ShowPedals(playerInCar);
			
			FindObjectOfType<Gasoline>().SpendGasoline(true);
			
			// The enter/exit button shows only while interactive reports the front-left door open.
			if(interactive.door_LF_opened) {
				guiCtrl.enterExitCarBtn.SetActive(true);
			}else {
				guiCtrl.enterExitCarBtn.SetActive(false);
			}
		}
		
		// Runs even when entry was refused, so the fuel pistol is torn off on every EnterToCar
		// call while it is in the car.
		if(gasStation.pistolInCar) {
			gasStation.TearOffGasStationPistol();
		}
	}
	
	void CameraEnable(GameObject cam, bool enable) {
		cam.gameObject.SetActive(enable);
	}
	
	void PlayMusic(bool play) {
		// Looks up the MP3Player object by name; if none exists, no music plays.
		GameObject player = GameObject.Find("MP3Player");
		if(player) {
			AudioSource plrAS = player.GetComponent<AudioSource>();
			plrAS.Play();
		}
	}
	
	void MusicVolUp(bool up) {
		GameObject player = GameObject.Find("MP3Player");
		if(player) {
			AudioSource plrAS = player.GetComponent<AudioSource>();
			if(up) {
				plrAS.volume = 0.6f;
			}else {
				plrAS.volume = 0.3f;
			}
		}
	}
	
	public Transform GetPlayerCar() {
		return curCar.transform;
	}
	
	/// <summary>
	/// Passing null hides the buy button and its sprite.
	/// </summary>
	public void SetMarket(MarketPlace market) {
		curMarket = market;
		if(curMarket) {
			guiCtrl.ShowButtonBuy(true, curMarket.curBuyBtnImage);
		}else {
			guiCtrl.ShowButtonBuy(false, null);
		}
	}
	
	public void BuySomething() {
		if(curMarket) {
			curMarket.Buying();
			// Clearing the market means a second B press buys nothing until SetMarket is called
			// again.
			curMarket = null;
		}
	}
}
