/*
 * Pickup for a prop: using it puts the prop's icon in the player's hand, highlights the matching
 * drop-off in Props and hides the pickup; with full hands a busy dialog shows instead.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class InteractivePropStatic : InteractiveObject
{
    public int num;
    public Sprite icon;

    private ProductType productType = ProductType.Props;

    public override void EventWorked()
    {
        if (GameController2.Instance.iconObjectInHand.activeSelf)
        {
            GameController2.Instance.dialogHandsBusy.SetActive(true);
        }
        else
        {
            GameController2.Instance.SetObjectInHand(icon, num, productType);
            // Null entries in props skip the highlight, but num must still be a valid index.
            if (GameController2.Instance.props.props[num])
            {
                GameController2.Instance.props.Helper(num);
            }
            gameObject.SetActive(false);
            Analytics.CustomEvent("Interactive Prop Taked " + num);

            if (helpTrigger)
            {
                helpTrigger.DisableTrigger();
            }
        }
    }
}
