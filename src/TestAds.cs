/*
 * Hides its own GameObject as soon as Start runs.
 */
using UnityEngine;

public class TestAds : MonoBehaviour
{
    void Start()
    {
        gameObject.SetActive(false);
    }
}
