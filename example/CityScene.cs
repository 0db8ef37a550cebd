/*
 * Builds the whole city scene in one fixed order: a seeded random state, the ads manager, the
 * Canvas and controls, the MAIN object carrying GameController2 with its dialogs and components,
 * and the player with its camera. CityShops, CityLife and CityScene2 then add to the same
 * controller. Each later builder reads what an earlier one set, so the three calls must keep their
 * order.
 */
using UnityEngine;
using UnityEngine.UI;

// The city scene: GameController2's world, as Unity would load it from its file.
public static class CityScene
{
    public static void Build()
    {
        // A fixed seed makes every random draw repeat between runs.
        Random.InitState(1);
        Make.Obj("AdsManager").AddComponent<AdsManager>();

        Transform canvas = Make.Obj("Canvas").transform;
        Transform controls = Make.Obj("Controls").transform;
        GameObject main = Make.Obj("MAIN");
        main.tag = "MAIN";
        var gc = main.AddComponent<GameController2>();
        gc.getInCarBtn = Make.Image("GetInCar", controls).gameObject;
        gc.dialogBuy = Make.Dialog("DialogBuy", canvas);
        gc.price = Make.Text("Price", gc.dialogBuy.transform);
        gc.iconObjectInHand = Make.Off(Make.Image("IconInHand", canvas).gameObject);
        gc.dialogHandsBusy = Make.Dialog("DialogHandsBusy", canvas);
        gc.dialogNoMoney = Make.Dialog("DialogNoMoney", canvas);
        gc.dialogAlreadyBuyed = Make.Dialog("DialogAlreadyBuyed", canvas);
        gc.dialogNeedToTransit = Make.Dialog("DialogNeedToTransit", canvas);
        gc.dialogShowAds = Make.Dialog("DialogShowAds", canvas);
        gc.dialogNeedKey = Make.Dialog("DialogNeedKey", canvas);
        gc.dialogHelpFriend = Make.Dialog("DialogHelpFriend", canvas);
        gc.dialogShop = Make.Dialog("DialogShop", canvas);
        gc.helper = new Material("Helper");
        gc.highlightAnimatorController = new RuntimeAnimatorController("Highlight");

        gc.playerMoney = Make.Text("Money", canvas).gameObject.AddComponent<PlayerMoney2>();
        gc.playerMoney.textMoney = gc.playerMoney.GetComponent<Text>();
        gc.hunger = main.AddComponent<Health>();
        gc.keys = main.AddComponent<Keys>();
        gc.keys.keys = new GameObject[0];
        gc.quests = main.AddComponent<Quests>();
        // All four fields share one empty array until CityLife assigns its own.
        gc.quests.quest0StartObj = gc.quests.quest0CompleteObj = gc.quests.quest1StartObj = gc.quests.quest1CompleteObj = new GameObject[0];
        gc.props = main.AddComponent<Props>();
        // This stays empty only until CityShops puts the stove in it. CityScene2 then reads
        // element 0, which is why CityShops runs first.
        gc.props.props = new GameObject[0];

        GameObject player = Make.Obj("Player", null, 0, 0, 0);
        player.tag = "PlayerFPS";
        Make.Box(player, 0.5f, 1.8f, 0.5f);
        Transform cameraPoint = Make.Obj("CameraPoint", player.transform, 0, 1.6f, 0).transform;
        GameObject look = Make.Obj("Look", cameraPoint);
        look.tag = "MainCamera";
        look.AddComponent<Camera>();
        look.AddComponent<AudioSource>();
        // The raycaster is the component on the MainCamera-tagged child, 1.6 units up the player.
        gc.playerRaycast = look.AddComponent<RCC_EnterExitPlayer>();

        CityShops.Build(gc);
        CityLife.Build(gc);
        CityScene2.Build(gc);
    }
}
