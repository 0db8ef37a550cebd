/*
 * Drives a car's lamp meshes and matching UI buttons: turn signals, hazard lights, rear, stop and
 * front lights, plus a horn. The public methods only set flags and restart the shared timer.
 * Update does the blinking for whichever of the left and right flags are set, so hazard mode is
 * just both flags on, both sides running off the same timer. Buttons show state by tint and alpha
 * together, with alpha always applied through SetBtnAlpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarLights : MonoBehaviour
{
	/// <summary>
	/// Full blink period in seconds; each period is spent half off, then half on.
	/// </summary>
	public float delay;
	public Material lightOnMaterial;
	public Material lightOnMaterialPovorot;
	public Material lightOffMaterial;
	public GameObject backLeftLight;
	public GameObject backRightLight;
	public GameObject frontLeftLight;
	public GameObject frontRightLight;
	public GameObject rearLight;
	public GameObject stopLight;
	public GameObject frontLight;
	public GameObject spotlight1;
	public GameObject spotlight2;
	public AudioClip horn;
	public Image btnLeftLight;
	public Image btnRightLight;
	public Image btnEmergencyLight;
	public Image btnFrontLight;
	public Color leftLightColor;
	public Color rightLightColor;
	public Color emergencyLightColor;
	public Color frontLightColor;
	public float alphaBtnOff;
	public float alphaBtnOn;

	private bool leftLightOn;
	private bool rightLightOn;
	private bool stopLightOn;
	private bool rearLightOn;
	private bool frontLightOn;
	private bool emergencyLightOn;
	
	/// <summary>
	/// Countdown shared by both sides; every toggle restarts it at delay, so a new signal begins in
	/// its off half.
	/// </summary>
	private float time;

	private Material lightOnMaterialInst;
	private Material lightOnMaterialPovorotInst;
	private Material lightOffMaterialInst;

	private AudioSource audioS;

	// Use this for initialization
	void Start () 
	{
		lightOnMaterialInst = lightOnMaterial;
		lightOffMaterialInst = lightOffMaterial;
		lightOnMaterialPovorotInst = lightOnMaterialPovorot;
		
		// The horn source is created here, so Horn can play only after Start has run.
		audioS = gameObject.AddComponent<AudioSource>();
		audioS.clip = horn;
		
		// Each button is set white before its alpha, since SetBtnAlpha keeps the current RGB and
		// only replaces alpha.
		btnLeftLight.color = Color.white;
		SetBtnAlpha(btnLeftLight, alphaBtnOff);
		btnRightLight.color = Color.white;
		SetBtnAlpha(btnRightLight, alphaBtnOff);
		btnEmergencyLight.color = Color.white;
		SetBtnAlpha(btnEmergencyLight, alphaBtnOff);
		btnFrontLight.color = Color.white;
		SetBtnAlpha(btnFrontLight, alphaBtnOff);
	}
	
	// Update is called once per frame
	void Update()
	{
		time -= Time.deltaTime;

		if (leftLightOn)
		{
			// With delay 1, time runs from 1 to 0.5 showing off, then 0.5 to 0 showing on, then
			// drops below zero and jumps back to 1; on that reset frame nothing is redrawn, so the
			// last look holds for one frame.
			if (time < 0)
			{
				time = delay;
			}
			else if (time < delay * 0.5f)
			{
				backLeftLight.GetComponent<Renderer>().material = lightOnMaterialPovorotInst;
				frontLeftLight.GetComponent<Renderer>().material = lightOnMaterialPovorotInst;
				btnLeftLight.color = leftLightColor;
				SetBtnAlpha(btnLeftLight, alphaBtnOn);
			}
			else
			{
				backLeftLight.GetComponent<Renderer>().material = lightOffMaterialInst;
				frontLeftLight.GetComponent<Renderer>().material = lightOffMaterialInst;
				btnLeftLight.color = Color.white;
				SetBtnAlpha(btnLeftLight, alphaBtnOff);
			}
		}

		if (rightLightOn)
		{
			if (time < 0)
			{
				time = delay;
			}
			else if (time < delay * 0.5f)
			{
				backRightLight.GetComponent<Renderer>().material = lightOnMaterialPovorotInst;
				frontRightLight.GetComponent<Renderer>().material = lightOnMaterialPovorotInst;
				btnRightLight.color = rightLightColor;
				SetBtnAlpha(btnRightLight, alphaBtnOn);
			}
			else
			{
				backRightLight.GetComponent<Renderer>().material = lightOffMaterialInst;
				frontRightLight.GetComponent<Renderer>().material = lightOffMaterialInst;
				btnRightLight.color = Color.white;
				SetBtnAlpha(btnRightLight, alphaBtnOff);
			}
		}
	}

	public void OnLeftLight()
	{
		// Both sides' lamps and buttons are cleared first, so switching sides never leaves the
		// other side lit.
		OffLeftRightLight();
		// Cancelling hazard mode also clears leftLightOn, so the toggle below turns the left
		// signal on rather than off.
		if (emergencyLightOn)//Если аварийка вкл.
		{
			emergencyLightOn = false;
			leftLightOn = false;
			btnEmergencyLight.color = Color.white;
			SetBtnAlpha(btnEmergencyLight, alphaBtnOff);
		}
		rightLightOn = false;
		// Outside hazard mode, pressing left again while it already blinks turns it off.
		leftLightOn = !leftLightOn;
		time = delay;
	}

	public void OnRightLight()
	{
		OffLeftRightLight();
		if (emergencyLightOn)//Если аварийка вкл.
		{
			emergencyLightOn = false;
			rightLightOn = false;
			btnEmergencyLight.color = Color.white;
			SetBtnAlpha(btnEmergencyLight, alphaBtnOff);
		}
		leftLightOn = false;
		rightLightOn = !rightLightOn;
		time = delay;
	}

	/// <summary>
	/// Forces all four indicator lamps and both side buttons to the off look without touching the
	/// flags; callers set those themselves.
	/// </summary>
	public void OffLeftRightLight()
	{
		backLeftLight.GetComponent<Renderer>().material = lightOffMaterialInst;
		frontLeftLight.GetComponent<Renderer>().material = lightOffMaterialInst;
		backRightLight.GetComponent<Renderer>().material = lightOffMaterialInst;
		frontRightLight.GetComponent<Renderer>().material = lightOffMaterialInst;
		btnLeftLight.color = Color.white;
		SetBtnAlpha(btnLeftLight, alphaBtnOff);
		btnRightLight.color = Color.white;
		SetBtnAlpha(btnRightLight, alphaBtnOff);
	}

	public void EmergencyLight()
	{
		// The flag flips before the lamps are cleared, so in both directions the blinking restarts
		// from off.
		emergencyLightOn = !emergencyLightOn;
		OffLeftRightLight();
		time = delay;

		if (emergencyLightOn)
		{
			rightLightOn = true;
			leftLightOn = true;
			btnEmergencyLight.color = emergencyLightColor;
			SetBtnAlpha(btnEmergencyLight, alphaBtnOn);
		}
		else
		{
			rightLightOn = false;
			leftLightOn = false;
			btnEmergencyLight.color = Color.white;
			SetBtnAlpha(btnEmergencyLight, alphaBtnOff);
		}
	}

	public void RearMove(bool on)
	{
		// Rear and stop lamps follow the caller's flag directly; rearLightOn and stopLightOn are
		// not updated.
		rearLight.GetComponent<Renderer>().material = on ? lightOnMaterialInst : lightOffMaterialInst;
	}

	public void StopMove(bool on)
	{
		stopLight.GetComponent<Renderer>().material = on ? lightOnMaterialInst : lightOffMaterialInst;
	}

	public void FrontLight()
	{
		frontLightOn = !frontLightOn;

		if (frontLightOn)
		{
			frontLight.GetComponent<Renderer>().material = lightOnMaterialInst;
			// The two spotlight objects switch on and off together with the front lamp material.
			spotlight1.SetActive(true);
			spotlight2.SetActive(true);
			btnFrontLight.color = frontLightColor;
			SetBtnAlpha(btnFrontLight, alphaBtnOn);
		}
		else
		{
			frontLight.GetComponent<Renderer>().material = lightOffMaterialInst;
			spotlight1.SetActive(false);
			spotlight2.SetActive(false);
			btnFrontLight.color = Color.white;
			SetBtnAlpha(btnFrontLight, alphaBtnOff);
		}
	}

	public void Horn()
	{
		GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Color is a struct, so the copy is edited and written back; assigning img.color.a directly
	/// would not compile.
	/// </summary>
	private void SetBtnAlpha(Image img, float alphaBtn)
	{
		var color = img.color;
		color.a = alphaBtn;
		img.color = color;
	}
}
