/*
 * Charges the repair price and sends DoBounce to the car only when AddMoney reports success.
 */
using UnityEngine;

public class CarRepair : MonoBehaviour
{
	public int price;
	public GameObject car;

	public void Repair()
	{
		if (GameObject.FindGameObjectWithTag("MAIN").GetComponent<GameController>().AddMoney(-price) == true)
		{
			car.SendMessage("DoBounce");
		}
	}
}
