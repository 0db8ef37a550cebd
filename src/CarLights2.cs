/*
 * Switches groups of light objects on and off and blinks left and right indicator groups, tinting
 * their buttons. It toggles whole GameObjects rather than swapping materials, and its blink cycle
 * runs on first, then off. Update reads the flags the public methods set; hazard mode comes in
 * through EmergencLightOn, and pressing a side during hazard mode calls back into Interactive.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarLights2 : MonoBehaviour
{
	public GameObject[] lights;
	public Image btnFrontLight;
	public Color btnColorFrontLightOn;
	public Color btnColorFrontLightOff;
	public float blinkDelay;
	public GameObject[] leftLights;
	public GameObject[] rightLights;
	public Image btnLeftBlink;
	public Image btnRightBlink;
	public Color btnColorLeftBlinkOn;
	public Color btnColorLeftBlinkOff;

	bool frontLightOn;
	bool emergencyLightOn;
	bool leftLightOn;
	bool rightLightOn;

	float time;

	// Use this for initialization
	void Start ()
	{
		// frontLightOn starts false, so this first toggle turns the front lights on at start.
		FrontLight();
	}

	public void FrontLight()
	{
		frontLightOn = !frontLightOn;

		if (frontLightOn)
		{
			foreach (var l in lights)
			{
				l.SetActive(true);
			}
			btnFrontLight.color = btnColorFrontLightOn;
		}
		else
		{
			foreach (var l in lights)
			{
				l.SetActive(false);
			}
			btnFrontLight.color = btnColorFrontLightOff;
		}
	}

	// Update is called once per frame
	void Update()
	{
		time -= Time.deltaTime;

		if (leftLightOn)
		{
			// With blinkDelay 1, time 1 to 0.5 shows the lights on and 0.5 to 0 off; below zero it
			// resets and the return skips the rest of that frame, including the right side.
			if (time < 0)
			{
				time = blinkDelay;
				return;
			}
			else if (time < blinkDelay * 0.5f)
			{
				foreach (var l in leftLights)
				{
					l.SetActive(false);
				}
				btnLeftBlink.color = btnColorLeftBlinkOff;
			}
			else
			{
				foreach (var l in leftLights)
				{
					l.SetActive(true);
				}
				btnLeftBlink.color = btnColorLeftBlinkOn;
			}
		}

		if (rightLightOn)
		{
			if (time < 0)
			{
				time = blinkDelay;
				return;
			}
			else if (time < blinkDelay * 0.5f)
			{
				foreach (var l in rightLights)
				{
					l.SetActive(false);
				}
				btnRightBlink.color = btnColorLeftBlinkOff;
			}
			else
			{
				foreach (var l in rightLights)
				{
					l.SetActive(true);
				}
				btnRightBlink.color = btnColorLeftBlinkOn;
			}
		}
	}

	public void EmergencLightOn(bool _emergencyLightOn)
	{
		// Stored before OffLeftRightLight runs, so that call leaves the button tints alone while
		// hazard mode starts.
		emergencyLightOn = _emergencyLightOn;
		OffLeftRightLight();

		if (emergencyLightOn)
		{
			leftLightOn = true;
			rightLightOn = true;
			time = blinkDelay;
		}
	}

	void OffLeftRightLight()
	{
		foreach (var l in leftLights)
		{
			l.SetActive(false);
		}
		foreach (var l in rightLights)
		{
			l.SetActive(false);
		}
		if (!emergencyLightOn)
		{
			btnLeftBlink.color = btnColorLeftBlinkOff;
			btnRightBlink.color = btnColorLeftBlinkOff;
		}
		leftLightOn = false;
		rightLightOn = false;
	}

	public void OnLeftLight()
	{
		// Read before OffLeftRightLight clears the flags: true only if the left side was blinking
		// on its own, in which case this press turns it off; during hazard mode it is false, so
		// the left signal comes on.
		bool on = leftLightOn && !emergencyLightOn;
		OffLeftRightLight();
		if (emergencyLightOn)//Если аварийка вкл.
		{
			// Cancelling hazard mode is handed to Interactive rather than done by clearing
			// emergencyLightOn here.
			FindObjectOfType<Interactive>().EmergencLightOn();
			leftLightOn = false;
		}
		rightLightOn = false;
		leftLightOn = !on;
		time = blinkDelay;
	}

	public void OnRightLight()
	{
		bool on = rightLightOn && !emergencyLightOn;
		OffLeftRightLight();
		if (emergencyLightOn)//Если аварийка вкл.
		{
			FindObjectOfType<Interactive>().EmergencLightOn();
			rightLightOn = false;
		}
		leftLightOn = false;
		rightLightOn = !on;
		time = blinkDelay;
	}
}
