/*
 * Swings a door between two target rotations. EventWorked picks the direction. A car door only
 * opens if one of its key ids is already unlocked or a matching key is held. Update then eases the
 * door toward its target each frame until it arrives, and only then does it flip the public open
 * and close flags.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class InteractiveDoor : InteractiveObject
{
	[Space(10)]
	public float speed;
	public Transform openPosition;
	public Transform closePosition;
	public Transform door;
	[Space(5)]
	public int keyIdForDoor;
	public int keyIdForDoorExtra = -1;
	[Space(5)]
	public bool isCar;
	
	[HideInInspector]
	public bool open;
	[HideInInspector]
	public bool close = true;
	
	/// <summary>
	/// If both opening and closing are set, the else-if in Update runs the open first and the close
	/// afterwards.
	/// </summary>
	private bool opening;
	private bool closing;
	private float timeLeft;

	public override void EventWorked()
	{
		if (!isCar) {
			if (close) {
				Open ();
			} else {
				Close ();
			}
			if (helpTrigger) {
				helpTrigger.DisableTrigger ();
			}
		} else {
			if (close) {
				// Once either key id is recorded as unlocked, the car door opens without a key in
				// hand.
				if (GameController2.Instance.doorIsOpen[keyIdForDoor] || (keyIdForDoorExtra > -1 && GameController2.Instance.doorIsOpen[keyIdForDoorExtra])) {
					Open ();
				} else if (GameController2.Instance.iconObjectInHand.activeSelf && GameController2.Instance.productTypeInHand == ProductType.Keys && (GameController2.Instance.productNumInHand == keyIdForDoor || (keyIdForDoorExtra > -1 && GameController2.Instance.productNumInHand == keyIdForDoorExtra))) {
					Open ();
					GameController2.Instance.iconObjectInHand.SetActive(false);
					GameController2.Instance.productTypeInHand = ProductType.None;
					GameController2.Instance.productNumInHand = -1;
					GameController2.Instance.doorIsOpen[keyIdForDoor] = true;
					if (keyIdForDoorExtra > -1) {
						GameController2.Instance.doorIsOpen[keyIdForDoorExtra] = true;
						if (GameController2.Instance.keys.keys[keyIdForDoorExtra].activeSelf) {
							GameController2.Instance.keys.keys[keyIdForDoorExtra].SetActive(false);
						}
					}
					if (helpTrigger) {
						helpTrigger.DisableTrigger ();
					}
				} else {
					GameController2.Instance.dialogNeedKey.SetActive(true);
					Analytics.CustomEvent("dialog Need Key");
				}
			} else {
				Close ();
			}
		}
	}
	
	public void Close()
	{
		timeLeft = 0.0f;
		closing = true;
	}
	
	public void Open()
	{
		timeLeft = 0.0f;
		opening = true;
		
		PlaySound();
	}
	
	private void Update()
	{
		if (opening) {
			timeLeft += Time.deltaTime;
			if (!door) {
				// Slerp starts from the current rotation with a growing t, which eases the motion.
				// With speed 2, t reaches 1 at 0.5 s and the rotation lands on the target.
				transform.rotation = Quaternion.Slerp(transform.rotation, openPosition.rotation, timeLeft * speed);
			} else {
				door.rotation = Quaternion.Slerp(door.rotation, openPosition.rotation, timeLeft * speed);
			}
			// Past one second timeLeft restarts at zero, so the easing factor starts over.
			if (timeLeft > 1.0f) {
				timeLeft = 0f;
			}
			if (!door) {
				// Unity's quaternion == allows a tiny tolerance, which lets this check end the
				// swing.
				if (transform.rotation == openPosition.rotation) {
					timeLeft = 0.0f;
					opening = false;
					open = true;
					close = false;
				}
			} else {
				if (door.rotation == openPosition.rotation) {
					timeLeft = 0.0f;
					opening = false;
					open = true;
					close = false;
				}
			}
		} else if (closing) {
			timeLeft += Time.deltaTime;
			if (!door) {
				transform.rotation = Quaternion.Slerp(transform.rotation, closePosition.rotation, timeLeft * speed);
			} else {
				door.rotation = Quaternion.Slerp(door.rotation, closePosition.rotation, timeLeft * speed);
			}
			if (timeLeft > 1.0f) {
				timeLeft = 0f;
			}
			if (!door) {
				if (transform.rotation == closePosition.rotation) {
					timeLeft = 0.0f;
					closing = false;
					open = false;
					close = true;
					// Closing plays its sound on arrival, while Open plays it at the start.
					PlaySound();
				}
			} else {
				if (door.rotation == closePosition.rotation) {
					timeLeft = 0.0f;
					closing = false;
					open = false;
					close = true;
					PlaySound();
				}
			}
		}
	}
}
