/*
 * While a car is in the service spot, watches for taps and starts a rewarded video when the
 * player, on foot, taps the object named TV. InPlace and PlayerFpsInPlace are not called within
 * this class; they switch the market area, the service GUI and the animator's StartAngry flag.
 */
using UnityEngine;
using DG.Tweening;

public class CarService : MonoBehaviour
{
	public LayerMask myLayerMask;
	public GameObject marketPlace;
	public Animator anim;

	bool carInPlace;
	GameController gameCtrl;
	GUIController guiCtrl;


	// Use this for initialization
	void Start()
	{
		var go = GameObject.FindGameObjectWithTag("MAIN");
		gameCtrl = go.GetComponent<GameController>();
		guiCtrl = go.GetComponent<GUIController>();
	}

	// Update is called once per frame
	void Update()
	{
		if (carInPlace == false)
		{
			return;
		}

		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began && gameCtrl.playerInCar == false)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				RaycastHit hit;

				// The ray reaches only 2 units against myLayerMask, and the collider's name must
				// be exactly "TV".
				if (Physics.Raycast(ray, out hit, 2f, myLayerMask) && hit.collider.name == "TV")
				{
					gameCtrl.ShowRewardedVideo();
				}
			}
		}

	}

	void InPlace(bool inPlace) 
	{
		carInPlace = inPlace;
		marketPlace.SetActive(inPlace);
	}

	void PlayerFpsInPlace(bool inPlace) 
	{
		guiCtrl.carServiceGui.SetActive(inPlace);
		if (inPlace)
		{
			anim.SetBool("StartAngry", true);
		}
		else
		{
			anim.SetBool("StartAngry", false);
		}
	}

}
