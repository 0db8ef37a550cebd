/*
 * Floats a UI text upward from its parent's origin while fading it, then destroys it after
 * lifeTime seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FloatingMessages : MonoBehaviour {

	private RectTransform myRectTransform;
	private Text myText;

	public float speed = 100;
	public float lifeTime = 2;
	private float alpha = 1;

	// Use this for initialization
	IEnumerator Start () {

		myRectTransform = GetComponent<RectTransform>();
		myText = GetComponent<Text>();

		myRectTransform.localPosition = Vector3.zero;

		// With lifeTime 2 and speed 100, the text rises about 200 units before it is destroyed.
		yield return new WaitForSeconds(lifeTime);
		Destroy(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {

		myRectTransform.localPosition = new Vector3(myRectTransform.localPosition.x, myRectTransform.localPosition.y + Time.deltaTime * speed, myRectTransform.localPosition.z);
		// Alpha drops by 1 per second whatever lifeTime is, so the text is invisible after about
		// one second; the colour is also forced to white.
		alpha -= Time.deltaTime;
		myText.color = new Color(1, 1, 1, alpha);
	}
}
