/*
 * Sells one food item. A bag-bound item can be added while food is held, unless its num is already
 * bought. With empty hands and no bag out, a new shopping round starts. Any other case shows a
 * busy or transit dialog. Buy charges the price, puts the item in hand and marks the home slot
 * and, if foodToBag, the bag.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class InteractiveFoodShop : InteractiveObject
{
	public int num;
	public int price;
	public Sprite icon;
	public bool foodToBag = true;
	
	private ProductType productType = ProductType.Food;
	
	[HideInInspector]
	public bool current;

	public override void EventWorked()
	{
		if (GameController2.Instance.iconObjectInHand.activeSelf) {
			// E.g. holding food while this num is not yet listed opens the buy dialog, and a
			// repeated num shows dialogAlreadyBuyed.
			if (GameController2.Instance.productTypeInHand == productType && foodToBag) {
				if (!AlreadyBuy()) {
					if (GameController2.Instance.playerMoney.money >= price) {
						GameController2.Instance.dialogBuy.SetActive(true);
						GameController2.Instance.price.text = price.ToString();
						current = true;
						Analytics.CustomEvent("dialogBuy Food " + num.ToString());
					} else {
						GameController2.Instance.dialogNoMoney.SetActive(true);
						Analytics.CustomEvent("dialogNoMoney Food");
					}
				} else {
					GameController2.Instance.dialogAlreadyBuyed.SetActive(true);
					Analytics.CustomEvent("dialogAlreadyBuyed Food");
				}
			} else {
				GameController2.Instance.dialogHandsBusy.SetActive(true);
				Analytics.CustomEvent("dialogHandsBusy Food");
			}
		} else {
			if (!GameController2.Instance.foodInHome.bag.activeSelf) {
				// The bought list is emptied even if the money check below then fails.
				GameController2.Instance.foodInHome.foods.Clear();
				if (GameController2.Instance.playerMoney.money >= price) {
					GameController2.Instance.dialogBuy.SetActive(true);
					GameController2.Instance.price.text = price.ToString();
					current = true;
					Analytics.CustomEvent("dialogBuy Food " + num.ToString());
				} else {
					GameController2.Instance.dialogNoMoney.SetActive(true);
					Analytics.CustomEvent("dialogNoMoney Food");
				}
			} else {
				GameController2.Instance.dialogNeedToTransit.SetActive(true);
				Analytics.CustomEvent("dialogNeedToTransit Food");
			}
		}
	}
	
	private bool AlreadyBuy()
	{
		// A linear scan of the nums bought this round; a match refuses the purchase.
		foreach (int foodNum in GameController2.Instance.foodInHome.foods) {
			if (foodNum == num) {
				return true;
			}
		}
		return false;
	}
	
	public void Buy()
	{
		gameObject.SetActive(false);
		GameController2.Instance.playerMoney.AddMoney(-price);
		GameController2.Instance.SetObjectInHand(icon, num, productType);
		GameController2.Instance.foodInHome.Helper(num);
		if (foodToBag) {
			GameController2.Instance.foodInHome.bag.GetComponent<InteractiveBag>().Helper();
		}
		Analytics.CustomEvent("Buyed Food " + num.ToString());
	}
	
	private void Update()
	{
		if (current && !GameController2.Instance.dialogBuy.activeSelf) {
			current = false;
		}
	}
}
