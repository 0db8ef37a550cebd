/*
 * Sets the controller's current shop to shopType while the player is inside this trigger and logs
 * entry and exit events.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class ShopTrigger : MonoBehaviour
{
    public ProductType shopType;
    private string PlayerFpsTag = "PlayerFPS";

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag(PlayerFpsTag))
        {
            GameController2.Instance.currentShop = shopType;
            Analytics.CustomEvent("Player came in " + shopType + " shop");
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag(PlayerFpsTag))
        {
            // Exit always resets to None, whatever shop is current at that moment.
            GameController2.Instance.currentShop = ProductType.None;
            Analytics.CustomEvent("Player out of " + shopType + " shop");
        }
    }
}
