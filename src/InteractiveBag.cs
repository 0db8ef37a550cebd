/*
 * Swaps the held food bag with this slot. When isHelper is set, the slot stores the hand's icon
 * sprite and product number, empties the hand and hides the home foods. Otherwise it hands the
 * stored icon and number back as Food, marks itself with Helper again and unhides the foods.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class InteractiveBag : InteractiveObject
{
	[HideInInspector]
	public Sprite icon;
	[HideInInspector]
	public int num;
	
	private ProductType productType = ProductType.Food;
	
	private void Start()
	{
		// The bag starts inactive until other code turns it on.
		gameObject.SetActive(false);
	}
	
	public override void EventWorked()
	{
		if (isHelper) {
			RestoreMaterial();
			icon = GameController2.Instance.iconObjectInHand.GetComponent<Image>().sprite;
			num = GameController2.Instance.productNumInHand;
			GameController2.Instance.iconObjectInHand.SetActive(false);
			GameController2.Instance.productTypeInHand = ProductType.None;
			isHelper = false;
			GameController2.Instance.foodInHome.HideFoods();
			Analytics.CustomEvent("Put Bag in Car");
		} else {
			GameController2.Instance.SetObjectInHand(icon, num, productType);
			Helper();
			GameController2.Instance.foodInHome.UnhideFoods();
			Analytics.CustomEvent("Take Bag from Car");
		}
	}
}
