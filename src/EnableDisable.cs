/*
 * Activates every object in one inspector-assigned array and deactivates every object in another
 * when DisableEnable is called.
 */
using UnityEngine;

public class EnableDisable : MonoBehaviour
{
    public GameObject[] enableObjects;

    public GameObject[] disableObjects;

    public void DisableEnable()
    {
        if (enableObjects != null && enableObjects.Length > 0)
        {
            foreach (GameObject go in enableObjects)
            {
                go.SetActive(true);
            }
        }

        // Disabling runs after enabling, so an object listed in both arrays ends inactive.
        if (disableObjects != null && disableObjects.Length > 0)
        {
            foreach (GameObject go in disableObjects)
            {
                go.SetActive(false);
            }
        }
    }
}
