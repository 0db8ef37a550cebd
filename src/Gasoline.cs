using UnityEngine;

/// <summary>
/// Burns fuel at spendRate per second until it reaches zero or spending is switched off.
/// </summary>
public class Gasoline : MonoBehaviour {
	
	public float gasoline  = 50f;
	public float spendRate = 0.1f;
	
	private bool spending = true;
	
	public void SpendGasoline(bool spend) {
		spending = spend;
	}
	
	void Update() {
		if(spending) {
			// Mathf.Max keeps the tank at zero rather than negative.
			gasoline = Mathf.Max(0f, gasoline - spendRate * Time.deltaTime);
		}
	}
}
