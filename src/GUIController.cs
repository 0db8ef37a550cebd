/*
 * Drives the in-game Unity UI: Awake caches Text and Toggle components from the assigned
 * GameObjects, and later calls from GameController and UI buttons show or hide the pause,
 * briefing, pedal, message and game-over panels. Timed messages run as coroutines started by name,
 * so StopCoroutine with the same name can cancel them. Choosing a control scheme goes out through
 * SendMessage to every component on this GameObject, so GameController's SetControlType runs
 * alongside the one here. controlGUICurrent stays null until a scheme with an index above -1 is
 * picked.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GUIController : MonoBehaviour {
	
	public GameObject controlGUICommon;
	public GameObject controlGUI1;
	public GameObject controlGUI2;
	public GameObject controlGUI3;
	
	public GameObject transmissionGui;
	public GameObject gasolineGui;
	public GameObject carBtnsGui;
	public GameObject line;
	
	public GameObject selectControl;
	public GameObject pauseGUI;
	public GameObject gameOverGUI;
	public GameObject messagesGUI;
	public GameObject hudGUI;
	public GameObject cpCounter;
	public GameObject timer;
	public GameObject money;
	public GameObject hudFreeRide;
	public GameObject hudRace;
	public GameObject briefing;
	public GameObject messages;
	public Image      helpImage;
	public GameObject restartBtn;
	public GameObject floatingMessages;
	public GameObject expandingMessages;
	public GameObject enterExitCarBtn;
	
	public GameObject toggleConfigGO;
	public GameObject toggleAbsGO;
	public GameObject toggleTcGO;
	public GameObject toggleEspGO;
	
	/// <summary>
	/// Filled in Awake from the matching public GameObjects, so they are ready before Start or any
	/// UI callback uses them.
	/// </summary>
	private Text messagesTxt;
	private Text cpCounterTxt;
	private Text moneyTxt;
	private Text timerTxt;
	/// <summary>
	/// tmpColor holds the money colour to restore, and colorChanges counts ChangeColor coroutines
	/// still waiting; the colour is restored only when the count returns to zero.
	/// </summary>
	private Color tmpColor;
	private int colorChanges;
	
	private Toggle toggleConfig;
	private Toggle toggleAbs;
	private Toggle toggleTc;
	private Toggle toggleEsp;
	
	public GameObject HelpGUI;
	public GameObject btnBuy;
	private GameObject controlGUICurrent;
	public GameObject carServiceGui;
	
	//ads
	public GameObject freeCoinsDialog;
	public GameObject dailyBonusDialog;
	public GameObject noConnectionDialog;
	public GameObject noVideoDialog;
	
	//penalty
	public GameObject penaltyDialog;
	public GameObject bribeDialog;
	
	void Awake() {
		messagesTxt = messages.GetComponent<Text>();
		cpCounterTxt = cpCounter.GetComponent<Text>();
		moneyTxt = money.GetComponent<Text>();
		timerTxt = timer.GetComponent<Text>();
		
		toggleConfig = toggleConfigGO.GetComponent<Toggle>();
		toggleAbs    = toggleAbsGO   .GetComponent<Toggle>();
		toggleTc     = toggleTcGO    .GetComponent<Toggle>();
		toggleEsp    = toggleEspGO   .GetComponent<Toggle>();
		
		// Only the key's presence is checked, so the help panel appears on the first run only; the
		// stored value 1 is never read.
		if(PlayerPrefs.HasKey("ShowHelp")) {
			HelpGUI.SetActive(false);
		}else {
			HelpGUI.SetActive(true);
			PlayerPrefs.SetInt("ShowHelp", 1);
		}
	}
	
	void Start() {
		// Makes the ABS, TC and ESP toggles' visibility match the config toggle's initial state
		// before any click.
		OnToggleConfig();
	}
	
	public void Pause(bool pause) {
		controlGUICommon.SetActive(!pause);
		// The scheme panel is re-shown only when one has been chosen and the player is in the car,
		// because ShowPedals hides it while on foot.
		if(controlGUICurrent && GetComponent<GameController>().playerInCar) {
			controlGUICurrent.SetActive(!pause);
		}
		pauseGUI.SetActive(pause);
		hudGUI.SetActive(!pause);
		messagesGUI.SetActive(!pause);
	}
	
	public void WinMessage() {
		StartCoroutine("WinMessageCoroutine");
	}
	/// <summary>
	/// After 2 seconds, shows the game-over panel without a restart button; the lose path below
	/// shows the button.
	/// </summary>
	IEnumerator WinMessageCoroutine() {
		messagesTxt.text = Strings.playerWin;
		messages.SetActive(true);
		yield return new WaitForSeconds(2.0f);
		gameOverGUI.SetActive(true);
		restartBtn.SetActive(false);
	}
	
	public void LoseMessage() {
		StartCoroutine("LoseMessageCoroutine");
	}
	
	/// <summary>
	/// The game-over panel appears at once, and LoseMessageCoroutine activates it again after 2
	/// seconds along with the restart button.
	/// </summary>
	public void GameOver() {
		LoseMessage();
		gameOverGUI.SetActive(true);
	}
	
	IEnumerator LoseMessageCoroutine() {
		messagesTxt.text = Strings.playerLose;
		messages.SetActive(true);
		yield return new WaitForSeconds(2.0f);
		gameOverGUI.SetActive(true);
		restartBtn.SetActive(true);
	}
	
	public void PlayerReward (string message) {
		messagesTxt.text = message;
		// Each call restarts the 2.5 second hide timer.
		StopCoroutine("ShowAndHide");
		StartCoroutine("ShowAndHide");
	}
	
	IEnumerator ShowAndHide() {
		messages.SetActive(true);
		yield return new WaitForSeconds(2.5f);
		messages.SetActive(false);
	}
	
	public void ShowFloatingMessage (string msg) {
		// Each call makes a new copy of the prefab under messagesGUI, so several floating messages
		// can be visible at once.
		GameObject fm = Instantiate(floatingMessages, Vector3.zero, Quaternion.identity);
		fm.transform.SetParent(messagesGUI.transform);
		fm.GetComponent<Text>().text = msg;
	}
	
	public void ShowExpandingMessage (string msg) {
		GameObject em = Instantiate(expandingMessages, Vector3.zero, Quaternion.identity);
		em.transform.SetParent(messagesGUI.transform);
		em.GetComponent<Text>().text = msg;	
	}
	
	public void ShowCPCounter(string message) {
		cpCounterTxt.text = message;
	}
	
	public void ShowTimer(string message) {
		timerTxt.text = message;
	}
	
	public void ShowMoney(string message) {
		moneyTxt.text = message;
	}
	
	public void ShowMoney(string message, Color clr) {
		moneyTxt.text = message;
		// A second colour change within a second keeps the first one's colour to restore.
		StartCoroutine("ChangeColor", clr);
	}
	
	/// <summary>
	/// Example: red is set at t=0 and green at t=0.5. The first call saves the original colour
	/// (count 0→1), and the second sets green (1→2). At t=1 the count drops to 1 and green stays.
	/// At t=1.5 it reaches 0 and the original colour returns.
	/// </summary>
	IEnumerator ChangeColor(Color clr) {
		if(colorChanges++ == 0) tmpColor = moneyTxt.color;
		moneyTxt.color = clr;
		yield return new WaitForSeconds(1.0f);
		if(--colorChanges == 0) moneyTxt.color = tmpColor;
	}
	
	public void OnToggleConfig() {
		if(toggleConfig.isOn) {
			toggleAbsGO.SetActive(true);
			toggleTcGO .SetActive(true);
			toggleEspGO.SetActive(true);
		}else {
			toggleAbsGO.SetActive(false);
			toggleTcGO .SetActive(false);
			toggleEspGO.SetActive(false);
		}
	}
	
	void SetTC(bool set) {
		toggleTc.isOn = set;
	}
	
	void SetABS(bool set) {
		toggleAbs.isOn = set;
	}
	
	void SetESP(bool set) {
		toggleEsp.isOn = set;
	}
	
	/// <summary>
	/// Index 0–2 picks controlGUI1–3, -1 or lower picks nothing, and an index above 2 throws
	/// IndexOutOfRangeException. A previously shown panel is not hidden here.
	/// </summary>
	void SetControlType(int type) {
		GameObject[] controls = {controlGUI1, controlGUI2, controlGUI3};
		if(type > -1) {
			controlGUICurrent = controls[type];
			controlGUICurrent.SetActive(true);
		}
	}
	
	public void OnBtnSelectControl(int type) {
		selectControl.SetActive(false);
		// SendMessage calls SetControlType on every MonoBehaviour on this GameObject, including
		// the private one above and GameController's.
		SendMessage("SetControlType", type);
	}
	
	void DisableWheel() {
		controlGUI3.SetActive(false);
	}
	
	public void ShowBrief(bool show) {
		briefing.SetActive(show);
		controlGUICommon .SetActive(!show);
		// controlGUICurrent is set by SetControlType, so this throws before a control type is
		// chosen; Pause checks it first.
		controlGUICurrent.SetActive(!show);
		hudGUI.SetActive(!show);
		messagesGUI.SetActive(!show);
	}
	
	public void SetBriefPic(Sprite pic) {
		// Find searches briefing's children for one named "Image"; if none exists, the
		// GetComponent call throws.
		briefing.transform.Find("Image").GetComponent<Image>().sprite = pic; 
	}
	
	/// <summary>
	/// GameController passes playerInCar, so the driving controls hide while the player is on foot.
	/// controlGUICurrent must already be set.
	/// </summary>
	public void ShowPedals(bool show) {
		controlGUICurrent.SetActive(show);
		transmissionGui.SetActive(show);
		gasolineGui.SetActive(show);
		carBtnsGui.SetActive(show);
		line.SetActive(show);
	}
	
	public void ShowButtonBuy(bool show, Sprite img) {
		btnBuy.SetActive(show);
		// The sprite is assigned even when hiding; GameController passes null in that case.
		btnBuy.GetComponent<Image>().sprite = img;
	}
	
	/// <summary>
	/// Unlike ShowAndHide, nothing stops an earlier run first, so with overlapping calls the first
	/// to finish clears the text and hides the panel.
	/// </summary>
	IEnumerator ShowMessage(string msg) {
		messages.SetActive(true);
		messagesTxt.text = msg;
		yield return new WaitForSeconds(5.0f);
		messagesTxt.text = string.Empty;
		messages.SetActive(false);
	}
	
	/// <summary>
	/// Shows the sprite for 4 seconds, then clears it and hides the image.
	/// </summary>
	IEnumerator ShowHelpImage(Sprite img) {
		helpImage.gameObject.SetActive(true);
		helpImage.sprite = img;
		yield return new WaitForSeconds(4.0f);
		helpImage.sprite = null;
		helpImage.gameObject.SetActive(false);
	}
	
	public void ShowFreeCoinsDialog() {
		freeCoinsDialog.SetActive(true);
	}
}
