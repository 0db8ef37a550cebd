/*
 * Counts down from SetTime while started, and shows the time through GUIController on each change.
 * When the time runs out, it stops itself and sends TimeIsOut to its object once.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	
	private float time;
	private bool  started;
	private GUIController guiCtrl;
	
	void Awake() {
		guiCtrl = GetComponent<GUIController>();
	}
	
	void Update() {
		if(!started) {
			return;
		}
		time -= Time.deltaTime;
		// Clamping to zero and stopping before the message means TimeIsOut is sent only once per
		// run.
		if(time <= 0) {
			time = 0;
			started = false;
			ShowTime();
			SendMessage("TimeIsOut");
		}else {
			ShowTime();
		}
	}
	
	public void SetTime(float _time) {
		time = _time;
		ShowTime();
	}
	
	public void StartTimer() {
		started = true;
	}
	
	public void AddTimer(float _time) {
		time += _time;
		ShowTime();
	}
	
	public float GetTime() {
		return time;
	}
	
	public void SaveTime() {
		started = false;
		// The key is the loaded scene's name followed by "Time".
		PlayerPrefs.SetFloat(Application.loadedLevelName + "Time", time);
	}
	
	void ShowTime() {
		// The time is rounded up, so 59.2 seconds shows as 60 and is formatted as "1:00".
		int seconds = Mathf.CeilToInt(time);
		guiCtrl.ShowTimer(seconds / 60 + ":" + (seconds % 60).ToString("00"));
	}
}
