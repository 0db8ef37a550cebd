/*
 * Gets its Animator on Start and sets the StartAngry bool when StartAngry is invoked.
 */
using UnityEngine;
using DG.Tweening;

public class CarServiceman : MonoBehaviour
{
	Animator anim;
	int startAngryHash = Animator.StringToHash("StartAngry");

	// Use this for initialization
	void Start()
	{
		anim = GetComponent<Animator>();
	}

	void StartAngry()
	{
		anim.SetBool("StartAngry", true);
	}
}
