/*
 * Sends the analytics event eventName and logs it the first time the player enters this trigger;
 * the flag is not saved, so each new instance fires once.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class TriggerAnalytics : MonoBehaviour {
    public string eventName;
    private bool triggered = false;
    private string playerFpsTag = "PlayerFPS";

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(playerFpsTag) && !triggered)
        {
            Analytics.CustomEvent(eventName);
            Debug.Log(eventName);
            triggered = true;
        }
    }
}
