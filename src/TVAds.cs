/*
 * Turns the screen on one second after this component is enabled, but only when the
 * InteractiveElectronicsHome on the same object is not in its helper state; disabling hides the
 * screen.
 */
using System.Collections;
using UnityEngine;

public class TVAds : MonoBehaviour
{
    public GameObject screen;

    void OnEnable()
    {
        if (screen)
        {
            TvOn();
        }
    }

    void OnDisable()
    {
        if (screen)
        {
            screen.SetActive(false);
        }
    }

    public void TvOn()
    {
        StartCoroutine(TvOnCoroutine());
    }

    IEnumerator TvOnCoroutine()
    {
        yield return new WaitForSeconds(1);
        screen.SetActive(!GetComponent<InteractiveElectronicsHome>().isHelper);
    }

}
