using UnityEngine;

public class DisableAtStart : MonoBehaviour {

	// Use this for initialization
	void Awake () {

        // Runs when the object first becomes active. It is hidden, and the component removes
        // itself so later activations stay.
        gameObject.SetActive(false);
        Destroy(this);
	}
}
