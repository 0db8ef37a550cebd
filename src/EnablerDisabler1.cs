/*
 * Enables this component while its renderer is visible to a camera and disables it otherwise.
 */
using UnityEngine;

public class EnablerDisabler1 : MonoBehaviour
{
	void  OnBecameVisible()
	{
		enabled = true;
	}

	void  OnBecameInvisible()
	{
		enabled = false;
	}
}
