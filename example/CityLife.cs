/*
 * Adds the everyday objects to an existing GameController2: a hunger bar, two shop-dialog buttons,
 * and a Life root with the ATM, money pickups, two quest boxes, fan, lamp, toilet and daily gift.
 * It reads gc.hunger, gc.dialogShop and gc.quests and finds the Canvas by name, so CityScene must
 * create those first. The quest arrays assigned here replace the empty ones CityScene set.
 */
using UnityEngine;

// The city scene's life part: hunger bar, hidden money, quests, the ATM and shop, the daily gift, small things to use.
public static class CityLife
{
    public static void Build(GameController2 gc)
    {
        Transform canvas = Host.FindAny("Canvas").transform;
        var bar = Make.Image("HealthBar", canvas).gameObject.AddComponent<HealthBar>();
        // The bar is given the controller's own Health, so the bar and gc.hunger are one
        // component.
        bar.health = gc.hunger;
        bar.FillRect = (RectTransform)Make.Image("HealthFill", bar.transform).transform;
        bar.good = Color.green;
        bar.middle = Color.yellow;
        bar.bad = Color.red;

        Make.Image("NoAdsBtn", gc.dialogShop.transform);
        Make.Image("AddMoneyBtn", gc.dialogShop.transform);

        Transform world = Make.Obj("Life", null, 0, 0, -10).transform;
        Make.Item<ATM>("ATM", world, 2, 1, 0);

        gc.moneyInCity = Make.Obj("MoneyInCity", world).AddComponent<MoneyInCity>();
        GameObject extra = Make.Obj("ExtraMoney", world, 14, 0, 0);
        gc.moneyInCity.extraMoney = extra;
        // The arguments are x, amount and num, and num matches each pickup's index in moneyPack
        // (0, 1, 2). Money2 sits at x 0 under ExtraMoney, the same object stored as extraMoney.
        gc.moneyInCity.moneyPack = new[] { Money("Money0", world, 6, 100, 0), Money("GarbageMoney", world, 10, 50, 1), Money("Money2", extra.transform, 0, 1000, 2) };
        // Index 1 is GarbageMoney, so reordering the array moves this achievement to another
        // pickup.
        gc.moneyInCity.moneyPack[1].AddComponent<AchiveEvent>().achiveType = AchiveType.Garbage;

        GameObject marker = Make.Obj("Quest0Marker", world, 18, 3, 0);
        GameObject done0 = Make.Obj("Quest0Done", world, 18, 0, -2);
        var hand = Make.Item<EnableByHand>("Quest0Box", world, 18, 1, 0);
        hand.tag = "Interactive";
        hand.completedQuest = 0;
        hand.resetObjectInHand = hand.resetTag = true;
        hand.enableObjects = new[] { done0 };
        hand.disableObjects = new[] { marker };
        gc.quests.quest0StartObj = new[] { marker };
        gc.quests.quest0CompleteObj = new[] { done0 };
        // Quest 1's marker, box and done object pass through Make.Off, unlike quest 0's.
        GameObject marker1 = Make.Off(Make.Obj("Quest1Marker", world, 22, 3, 0));
        var hand1 = Make.Item<EnableByHand>("Quest1Box", world, 22, 1, 0);
        hand1.tag = "Interactive";
        hand1.completedQuest = 1;
        hand1.resetTag = true;
        hand1.enableObjects = new[] { Make.Off(Make.Obj("Quest1Done", world, 22, 0, -2)) };
        hand1.disableObjects = new[] { marker1 };
        gc.quests.quest1StartObj = new[] { marker1, Make.Off(hand1.gameObject) };
        // This is the very array held in hand1.enableObjects, so a change to one shows in the
        // other.
        gc.quests.quest1CompleteObj = hand1.enableObjects;

        var fan = Make.Item<InteractiveFan>("Fan", world, 26, 1, 0);
        fan.ringClip = new AudioClip("FanClick", 0.2f);
        fan.rotateFan = Make.Obj("FanRotor", fan.transform).AddComponent<Rotatefan>();
        fan.rotateFan.enabled = false;
        var lamp = Make.Item<InteractiveLight>("Lamp", world, 30, 1, 0);
        lamp.ringClip = new AudioClip("LampClick", 0.2f);
        // This relies on Make.Item having given the lamp a Renderer, since none is added here.
        lamp.mat = lamp.GetComponent<Renderer>().sharedMaterial;
        var ring = Make.Item<InteractiveRing>("ToiletRing", world, 34, 1, 0);
        ring.ringClip = new AudioClip("Flush", 2f);
        ring.gameObject.AddComponent<AchiveEvent>().achiveType = AchiveType.Toilet;

        Make.Obj("DailyGift", world).AddComponent<DailyGift>().gift = Make.Obj("DailyGiftBox", world, 38, 0.5f, 0);
    }

    static GameObject Money(string name, Transform parent, float x, int amount, int num)
    {
        var money = Make.Item<InteractiveMoney>(name, parent, x, 1, 0);
        money.amount = amount;
        money.num = num;
        return money.gameObject;
    }
}
