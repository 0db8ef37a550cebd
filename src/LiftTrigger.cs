/*
 * Player trigger for the lift: entering schedules the doors to close after 5 s and shows an ad
 * when an AdsManager exists; leaving schedules the close after 2 s.
 */
using UnityEngine;

public class LiftTrigger : MonoBehaviour
{
    private string playerFpsTag = "PlayerFPS";

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(playerFpsTag))
        {
            GameController2.Instance.liftController.CloseDoors(5);
            if (AdsManager.Instance)
            {
                AdsManager.Instance.ShowAds(AdLocation.ToiletRoom);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag(playerFpsTag))
        {
            GameController2.Instance.liftController.CloseDoors(2);
        }
    }
}
