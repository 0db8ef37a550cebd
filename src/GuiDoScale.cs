using UnityEngine;

/// <summary>
/// Pulses the object's scale around its size at Awake until Pause is called.
/// </summary>
public class GuiDoScale : MonoBehaviour {
	
	public float amount = 0.1f;
	public float speed  = 4f;
	
	private Vector3 baseScale;
	private bool    paused;
	
	void Awake() {
		baseScale = transform.localScale;
	}
	
	void Update() {
		if(!paused) {
			// With amount 0.1, the scale swings between 0.9 and 1.1 of the base size.
			transform.localScale = baseScale * (1f + amount * Mathf.Sin(Time.time * speed));
		}
	}
	
	public void Pause() {
		paused = true;
		// Pausing also restores the base size, so a paused object never stays stretched.
		transform.localScale = baseScale;
	}
}
