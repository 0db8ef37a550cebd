/*
 * Deactivates its object delay seconds after each activation. Deactivation stops the coroutine, so
 * every re-enable restarts the full countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DisableByTime : MonoBehaviour
{
    public float delay = 5f;
    float time;

    void OnEnable()
    {
        StartCoroutine(Disable());
    }

    IEnumerator Disable()
    {
        yield return new WaitForSeconds(delay);
        gameObject.SetActive(false);
    }
}
