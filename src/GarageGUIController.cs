/*
 * Shows garage state for GarageController: select and buy controls, the price, dialogs and the
 * money text. CarLocked hides the "selected" label, and GarageController then calls CarSelected
 * for unlocked cars to set it. The money text flashes a colour with the same counting scheme as
 * the in-game GUI.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GarageGUIController : MonoBehaviour {
	
	public GameObject selectBtn;
	
	public GameObject selectLbl;

	public GameObject priceLbl;
	public GameObject buyBtn;
	public GameObject lockIcon;
	
	public GameObject dialogBuying;
	public GameObject dialogNoMoney;
	public GameObject dialogNoVideo;
	public GameObject dialogFreeCoins;
	
	public Text       moneyTxt;
	
	string prefacePrice = "price : ";
	Color tmpColor;
	int colorChanges;
	
	/// <summary>
	/// Locked cars show the price, buy button and lock icon instead of the select button.
	/// </summary>
	public void CarLocked(bool locked) {
		selectBtn.SetActive(!locked);
		
		selectLbl.SetActive(false);

		priceLbl.SetActive(locked);
		buyBtn.SetActive(locked);
		lockIcon.SetActive(locked);
	}
	
	public void SetPrice(int price) {
		// Example: 5000 gives "price : 5000".
		priceLbl.GetComponent<Text>().text = prefacePrice + price;
	}
	
	public void CarSelected(bool selected) {
		selectBtn.SetActive(!selected);
		
		selectLbl.SetActive(selected);
	}
	
	public void ShowDialogBuying() {
		dialogBuying.SetActive(true);
	}
	
	public void ShowDialogNoMoney() {
		dialogNoMoney.SetActive(true);
	}
	
	public void ShowDialogNoVideo() {
		dialogNoVideo.SetActive(true);
	}
	
	public void ShowDialogFreeCoins() {
		dialogFreeCoins.SetActive(true);
	}
	
	public void ShowMoney(string message) {
		moneyTxt.text = message;
	}
	
	public void ShowMoney(string message, Color clr) {
		moneyTxt.text = message;
		// A second call within a second keeps the first one's colour to restore.
		StartCoroutine("ChangeColor", clr);
	}
	
	/// <summary>
	/// Overlapping calls keep the colour saved by the first one; it is restored only when the last
	/// one finishes.
	/// </summary>
	IEnumerator ChangeColor(Color clr) {
		if(colorChanges++ == 0) tmpColor = moneyTxt.color;
		moneyTxt.color = clr;
		yield return new WaitForSeconds(1.0f);
		if(--colorChanges == 0) moneyTxt.color = tmpColor;
	}
}
