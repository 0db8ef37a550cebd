/*
 * A hidden money pickup adds amount and reports itself to moneyInCity. With a Garbage achievement
 * it only stops rendering and colliding for one second so the coroutine can award it. Otherwise it
 * is deactivated at once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Analytics;

public class InteractiveMoney : InteractiveObject
{
	public int amount;
	public int num;
	
	public override void EventWorked()
	{
		GameController2.Instance.playerMoney.AddMoney(amount);
		GameController2.Instance.moneyInCity.MoneyWasFounded(gameObject);
		if (GetComponent<AchiveEvent>() && GetComponent<AchiveEvent>().achiveType == AchiveType.Garbage) {
			StartCoroutine(GetAchiveGarbage());
			GetComponent<Renderer>().enabled = false;
			GetComponent<Collider>().enabled = false;
		} else {
			gameObject.SetActive(false);
		}
		Analytics.CustomEvent("Take Hidden Money " + num);
	}
	
	IEnumerator GetAchiveGarbage()
	{
		yield return new WaitForSeconds(1.0f);
		GameController2.Instance.achives.GetAchive(GetComponent<AchiveEvent>().achiveType);
		// They are restored before deactivation so a reactivated pickup is visible and clickable.
		GetComponent<Renderer>().enabled = true;
		GetComponent<Collider>().enabled = true;
		gameObject.SetActive(false);
	}
}
