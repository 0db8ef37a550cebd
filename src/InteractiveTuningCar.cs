/*
 * Tuning slot on a car: used while a Tuning product is in hand, it ends the slot's highlight,
 * hides the hand icon and has the parent TuningOnCar fit a part of this slot's type.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class InteractiveTuningCar : InteractiveObject
{
    public TuningType type;
    private string gameObjectTag = "Untagged";

    public override void EventWorked()
    {
        if (GameController2.Instance.iconObjectInHand.activeSelf && GameController2.Instance.productTypeInHand == ProductType.Tuning)
        {
            RestoreMaterial();
            GameController2.Instance.iconObjectInHand.SetActive(false);

            gameObject.tag = gameObjectTag;
            // Needs a TuningOnCar on this object or an ancestor.
            transform.GetComponentInParent<TuningOnCar>().SetTuning(gameObject, type);
            Analytics.CustomEvent("Tuning Set on Car " + type);
        }
    }
}
