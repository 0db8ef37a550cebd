/*
 * Lifts the object along half a sine wave, up to height and back, over duration seconds in a
 * coroutine.
 */
using UnityEngine;
using System.Collections;

public class CarBounce : MonoBehaviour {
	
	public float height   = 0.3f;
	public float duration = 0.5f;
	
	void DoBounce() {
		StartCoroutine(Bounce());
	}
	
	IEnumerator Bounce() {
		float lift = 0f;
		for(float t = 0f; t < duration; t += Time.deltaTime) {
			float newLift = height * Mathf.Sin(t / duration * Mathf.PI);
			transform.position += Vector3.up * (newLift - lift);
			lift = newLift;
			yield return null;
		}
		// The last frame's lift is usually not zero. For example, with duration 0.5 and t = 0.45,
		// the lift is 0.3·sin(0.9π) ≈ 0.093, so subtracting it returns the object to where it
		// started.
		transform.position -= Vector3.up * lift;
	}
}
