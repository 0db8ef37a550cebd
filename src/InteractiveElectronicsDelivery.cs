/*
 * Swaps a held electronics item with this car slot. As a helper, the slot stores the hand's icon
 * and number, empties the hand and hides the item at home. Otherwise it returns them to the hand
 * as Electronics, marks itself with Helper again and shows the home item.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class InteractiveElectronicsDelivery : InteractiveObject
{
	[HideInInspector]
	public Sprite icon;
	[HideInInspector]
	public int num;
	
	private ProductType productType = ProductType.Electronics;
	
	public override void EventWorked()
	{
		if (isHelper) {
			RestoreMaterial();
			icon = GameController2.Instance.iconObjectInHand.GetComponent<Image>().sprite;
			num = GameController2.Instance.productNumInHand;
			GameController2.Instance.iconObjectInHand.SetActive(false);
			GameController2.Instance.productTypeInHand = ProductType.None;
			isHelper = false;
			GameController2.Instance.electronicsOnHome.HideElectronics();
			Analytics.CustomEvent("Put Electronics in Car");
		} else {
			GameController2.Instance.SetObjectInHand(icon, num, productType);
			Helper();
			GameController2.Instance.electronicsOnHome.UnhideElectronics();
			Analytics.CustomEvent("Take Electronics from Car");
		}
	}
}
