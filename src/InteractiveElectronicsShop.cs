/*
 * Offers one electronics item for sale. EventWorked refuses if the hands are busy or the car
 * already holds an undelivered purchase. Otherwise it opens the buy dialog when money is at least
 * the price, or the no-money dialog. Buy charges the price, puts the item in hand, marks the
 * matching home and car slots with num, and toggles the listed objects.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class InteractiveElectronicsShop : InteractiveObject
{
	public int num;
	public int price;
	public Sprite icon;
	public GameObject[] enableObjects;
	public GameObject[] disableObjects;
	
	/// <summary>
	/// Marks this item as the one the open buy dialog is for; Update clears it as soon as dialogBuy
	/// closes.
	/// </summary>
	[HideInInspector]
	public bool current;
	
	private ProductType productType = ProductType.Electronics;
	
	public override void EventWorked()
	{
		if (GameController2.Instance.iconObjectInHand.activeSelf) {
			GameController2.Instance.dialogHandsBusy.SetActive(true);
			Analytics.CustomEvent("dialogHandsBusy Electronics");
		} else if (!GameController2.Instance.electronicsInCar.AlreadyBuy()) {
			// An exact amount is enough: with 100 money and price 100 the buy dialog opens.
			if (GameController2.Instance.playerMoney.money >= price) {
				GameController2.Instance.dialogBuy.SetActive(true);
				GameController2.Instance.price.text = price.ToString();
				current = true;
				Analytics.CustomEvent("dialogBuy Electronics " + num.ToString());
			} else {
				GameController2.Instance.dialogNoMoney.SetActive(true);
				Analytics.CustomEvent("dialogNoMoney Electronics");
			}
		} else {
			GameController2.Instance.dialogNeedToTransit.SetActive(true);
			Analytics.CustomEvent("dialogNeedToTransit Electronics");
		}
	}
	
	public void Buy()
	{
		gameObject.SetActive(false);
		// The price is taken off by adding its negative, e.g. 250 money and price 100 leaves 150.
		GameController2.Instance.playerMoney.AddMoney(-price);
		GameController2.Instance.SetObjectInHand(icon, num, productType);
		GameController2.Instance.electronicsOnHome.Helper(num);
		GameController2.Instance.electronicsInCar.Helper(num);
		Analytics.CustomEvent("Buyed Electronics " + num.ToString());
		if (enableObjects != null && enableObjects.Length > 0) {
			foreach (GameObject go in enableObjects) {
				go.SetActive(true);
			}
		}
		if (disableObjects != null && disableObjects.Length > 0) {
			foreach (GameObject go in disableObjects) {
				go.SetActive(false);
			}
		}
	}
	
	private void Update()
	{
		if (current && !GameController2.Instance.dialogBuy.activeSelf) {
			current = false;
		}
	}
}
