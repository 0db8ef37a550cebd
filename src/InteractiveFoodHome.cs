/*
 * Food at home plays one of three roles. As a helper, it takes the first queued food from the
 * hand. A semifinished item is picked up and marks a cooking slot or shop slot. Anything else is
 * eaten: it feeds hunger and disappears, later if an achievement or extra clip must play first.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class InteractiveFoodHome : InteractiveObject
{
	public bool semifinished;
	public bool mustBe;
	[Space(10)]
	public int numFromShop;
	public int numToCook;
	public Sprite icon;
	[Space(10)]
	public float nutritionalValue = 50.0f;
	[Space(10)]
	public AudioClip extraClip;
	
	private ProductType productType = ProductType.Food;

	public override void EventWorked()
	{
		if (isHelper) {
			if (GameController2.Instance.iconObjectInHand.activeSelf) {
				RestoreMaterial();
				// Index 0 leaves both lists, so three queued foods need three placements before
				// the hand icon turns off.
				GameController2.Instance.foodInHome.foods.RemoveAt(0);
				GameController2.Instance.foodInHome.realFoods.RemoveAt(0);
				GameController2.Instance.foodInHome.bag.SetActive(false);
				if (GameController2.Instance.foodInHome.foods.Count == 0) {
					GameController2.Instance.iconObjectInHand.SetActive(false);
				}
				isHelper = false;
				Analytics.CustomEvent("Put Food in Home");
			}
		} else if (semifinished) {
			if (GameController2.Instance.iconObjectInHand.activeSelf) {
				GameController2.Instance.dialogHandsBusy.SetActive(true);
			} else {
				GameController2.Instance.SetObjectInHand(icon, numToCook, productType);
				// When props[0] is active, the cooking slot numToCook is marked and this item is
				// hidden; otherwise the shop slot numFromShop is marked and the item stays.
				if (GameController2.Instance.props.props[0].activeSelf) {
					GameController2.Instance.foodInHome.Helper(numToCook);
					gameObject.SetActive(false);
					Analytics.CustomEvent("Semifinished can be put on the pan");
				} else {
					GameController2.Instance.foodInHome.Helper(numFromShop);
					Analytics.CustomEvent("Semifinished in arm but pan not on oven");
				}
			}
		} else {
			PlaySound();
			GameController2.Instance.foodInHome.FoodWasEated(gameObject);
			GameController2.Instance.hunger.Add(nutritionalValue);
			Analytics.CustomEvent("Food Was Eated");
			// Only the renderer and collider go off here, because deactivating the object would
			// stop its coroutines.
			if (GetComponent<AchiveEvent>() && GetComponent<AchiveEvent>().achiveType == AchiveType.Cook) {
				StartCoroutine(PlayAchiveCoroutine(ringClip.length));
				GetComponent<Renderer>().enabled = false;
				GetComponent<Collider>().enabled = false;
			}
			if (extraClip) {
				StartCoroutine(PlayExtraCoroutine(ringClip.length));
				GetComponent<Renderer>().enabled = false;
				GetComponent<Collider>().enabled = false;
			}

			// If both are still on, no coroutine was started, so the object is deactivated at
			// once.
			if (GetComponent<Renderer>().enabled || GetComponent<Collider>().enabled) {
				gameObject.SetActive(false);
			}
		}
	}
	
	private IEnumerator PlayExtraCoroutine(float delay)
	{
		yield return new WaitForSeconds(delay);
		GameController2.Instance.playerRaycast.GetComponent<AudioSource>().clip = extraClip;
		GameController2.Instance.playerRaycast.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1.0f);
		if (GetComponent<AchiveEvent>() && GetComponent<AchiveEvent>().achiveType == AchiveType.Burp) {
			GameController2.Instance.achives.GetAchive(GetComponent<AchiveEvent>().achiveType);
		}
		// They are restored first so the object is whole if activated again.
		GetComponent<Renderer>().enabled = true;
		GetComponent<Collider>().enabled = true;
		gameObject.SetActive(false);
	}
	
	IEnumerator PlayAchiveCoroutine(float delay)
	{
		yield return new WaitForSeconds(delay);
		GameController2.Instance.achives.GetAchive(GetComponent<AchiveEvent>().achiveType);
		GetComponent<Renderer>().enabled = true;
		GetComponent<Collider>().enabled = true;
		gameObject.SetActive(false);
	}
}
