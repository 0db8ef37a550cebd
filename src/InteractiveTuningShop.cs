/*
 * Shop item for car tuning: using it opens the buy dialog when the player can afford it, otherwise
 * a busy-hands or no-money dialog. Buy charges the price, puts the part in hand and highlights the
 * matching slot on the car.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class InteractiveTuningShop : InteractiveObject
{
    public int num;
    public int price;
    public Sprite icon;
    public TuningType tuningType;
    /// <summary>
    /// Marks this item as the one the open buy dialog belongs to; Update clears it as soon as the
    /// dialog is closed.
    /// </summary>
    [HideInInspector]
    public bool current = false;

    private ProductType productType = ProductType.Tuning;

    public override void EventWorked()
    {
        if (GameController2.Instance.iconObjectInHand.activeSelf)
        {
            GameController2.Instance.dialogHandsBusy.SetActive(true);
            Analytics.CustomEvent("dialogHandsBusy Tuning");
        }
        else if (GameController2.Instance.playerMoney.money >= price)
        {
            // Equal money is enough: with 500 money and a price of 500 the dialog opens, and
            // buying leaves 0.
            GameController2.Instance.dialogBuy.SetActive(true);
            GameController2.Instance.price.text = price.ToString();
            current = true;
            Analytics.CustomEvent("dialogBuy Tuning " + num);
        }
        else
        {
            GameController2.Instance.dialogNoMoney.SetActive(true);
            Analytics.CustomEvent("dialogNoMoney Tuning");
        }
    }

    public void Buy()
    {
        // Buy does not recheck the money itself; it spends the price through a negative AddMoney.
        gameObject.SetActive(false);
        GameController2.Instance.playerMoney.AddMoney(-price);
        GameController2.Instance.SetObjectInHand(icon, num, productType);
        GameController2.Instance.tuningOnCar.Helper(num, tuningType);
        Analytics.CustomEvent("Buyed Tuning " + num);
    }

    void Update()
    {
        if (current)
        {
            if (!GameController2.Instance.dialogBuy.activeSelf)
            {
                current = false;
            }
        }
    }
}
