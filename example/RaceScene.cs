/*
 * Builds the race scene in code. freeRide chooses between the race HUD and the free-ride HUD. One
 * MAIN-tagged object carries GameController, GUIController, Timer, PlayerMoney2 and CarControl,
 * and Gui lays out the whole Canvas that the rest of Build wires into. Then come three cars with
 * their lights, two checkpoint levels, the car service, the gas station, the daily bonus and the
 * music source. Random.InitState(2) fixes the seed for a repeatable build.
 */
using UnityEngine;
using UnityEngine.UI;

// The race scene: GameController's checkpoint race, the car service and the daily bonus, as Unity would load it from its file.
public static class RaceScene
{
    public static void Build(bool freeRide)
    {
        Random.InitState(2);
        // AdsManager.Awake keeps only the first instance and destroys later ones, so building
        // scenes one after another leaves a single AdsManager.
        Make.Obj("AdsManager").AddComponent<AdsManager>();
        GameObject main = Make.Obj("MAIN");
        // MarketPlace finds GameController through this tag, so without it the service's market
        // trigger could not reach the controller.
        main.tag = "MAIN";
        var gc = main.AddComponent<GameController>();
        var gui = main.AddComponent<GUIController>();
        // Timer.Awake looks up GUIController on its own object, and its TimeIsOut message goes to
        // this object's components, so the Timer must sit on MAIN beside GUIController.
        main.AddComponent<Timer>();
        var money = main.AddComponent<PlayerMoney2>();
        var control = main.AddComponent<CarControl>();
        gc.timeToWin = 60;
        gc.rewardForCheckpoint = 100;
        gc.rewardForWin = 1000;
        gc.rewardForAds = 500;
        gc.levelsCount = 2;
        gc.isFreeRide = freeRide;
        // Gui must run first: the next three lines read gui.hudRace, gui.hudFreeRide and
        // gui.money, which Gui creates.
        Gui(gui);
        // Exactly one of the two HUDs ends up active, chosen by freeRide.
        gui.hudRace.SetActive(!freeRide);
        gui.hudFreeRide.SetActive(freeRide);
        money.textMoney = gui.money.GetComponent<Text>();

        gc.startPoint = Make.Obj("StartPoint").transform;
        // Each car receives the GUI so that its light buttons go under the shared carBtnsGui.
        gc.cars = new[] { Car("Car1", gui), Car("Car2", gui), Car("Car3", gui) };
        // The marker sits 1 up and 2.5 forward inside the first car only.
        gc.driverFrontPos = Make.Obj("DriverFrontPos", gc.cars[0].transform, 0, 1, 2.5f);
        Make.Obj("Interactive").AddComponent<Interactive>();

        // The walking player starts hidden. Its PlayerFPS tag is what CarEntrance and
        // CarServiceTrigger test for, and its 0.5×1.8×0.5 box is what their triggers meet.
        gc.playerFirstPerson = Make.Off(Make.Obj("Player"));
        gc.playerFirstPerson.tag = "PlayerFPS";
        Make.Box(gc.playerFirstPerson, 0.5f, 1.8f, 0.5f);
        gc.playerCamera = Make.Off(Make.Obj("PlayerCamera", gc.playerFirstPerson.transform, 0, 1.6f, 0));
        // The MainCamera tag lets Camera.main resolve to this camera once the player is active.
        gc.playerCamera.tag = "MainCamera";
        gc.playerCamera.AddComponent<Camera>();
        gc.driverCamera = Make.Obj("DriverCamera");
        // CamNear starts active and CamFar hidden. CarControl.ChangeCam moves curCamera from 0 to
        // 1 (CamFar), and the next call moves it back to 0.
        control.cameras = new[] { Make.Obj("CamNear", gc.driverCamera.transform, 0, 1.2f, 0), Make.Off(Make.Obj("CamFar", gc.driverCamera.transform, 0, 3, -6)) };
        foreach (GameObject cam in control.cameras) cam.AddComponent<Camera>();

        gc.cpController = Make.Obj("CpController").AddComponent<CpController>();
        // Level1 checkpoints run along x = 0 and Level2 along x = -15.
        gc.cpController.levels = new[] { Level("Level1", 0), Level("Level2", -15) };

        Service();
        // The gas station sits at x = -30. The pistol starts at local zero under its holder, the
        // same place TearOffGasStationPistol returns it to.
        gc.gasStation = Make.Obj("GasStation", null, -30, 0, 0).AddComponent<GasStation>();
        gc.gasStation.pistolHolder = Make.Obj("PistolHolder", gc.gasStation.transform, 0, 1, 0).transform;
        gc.gasStation.pistol = Make.Obj("Pistol", gc.gasStation.pistolHolder);
        // With its defaults of 50 and 0.1 per second, the tank runs down from the first frame and
        // empties in 500 seconds unless SpendGasoline(false) is called.
        Make.Obj("Gasoline").AddComponent<Gasoline>();

        var bonus = Make.Obj("DailyBonus").AddComponent<DailyBonus>();
        bonus.dailyBonusDialog = gui.dailyBonusDialog;
        bonus.imgBox = new Sprite("Box");
        bonus.imgMoney = new Sprite("MoneyPic");
        bonus.rewardAmount = 500;
        // The bonus button lives inside the bonus dialog, shows the box sprite and pulses through
        // GuiDoScale. The amount text stays hidden until something turns it on.
        Image btn = Make.Image("DailyBonusBtn", gui.dailyBonusDialog.transform);
        btn.sprite = bonus.imgBox;
        btn.gameObject.AddComponent<GuiDoScale>();
        bonus.dailyBonusBtn = btn.gameObject;
        bonus.dailyBonusAmount = Make.Off(Make.Text("DailyBonusAmount", gui.dailyBonusDialog.transform).gameObject);

        var music = Make.Obj("MP3Player").AddComponent<AudioSource>();
        music.clip = new AudioClip("Music", 180);
        // With playOnAwake off, the 180-second track stays silent until something calls Play.
        music.playOnAwake = false;
        music.volume = 0.6f;
    }

    /// <summary>
    /// Lays out the Canvas. Control widgets go under Controls, and the HUD holds Money plus the
    /// race part (timer, checkpoint counter) and a hidden free-ride part. Every dialog starts
    /// hidden, and the message templates are kept under an inactive Prefabs object.
    /// </summary>
    static void Gui(GUIController g)
    {
        Transform canvas = Make.Obj("Canvas").transform;
        g.selectControl = Make.Image("SelectControl", canvas).gameObject;
        g.controlGUICommon = Make.Obj("Controls", canvas);
        Transform common = g.controlGUICommon.transform;
        // All three control layouts start hidden, and the player's choice decides which one to
        // show.
        g.controlGUI1 = Make.Off(Make.Obj("Control1", canvas));
        g.controlGUI2 = Make.Off(Make.Obj("Control2", canvas));
        g.controlGUI3 = Make.Off(Make.Obj("Control3", canvas));
        g.transmissionGui = Make.Obj("Transmission", common);
        g.gasolineGui = Make.Obj("GasolineGui", common);
        g.carBtnsGui = Make.Obj("CarBtns", common);
        g.line = Make.Obj("Line", common);
        g.enterExitCarBtn = Make.Image("EnterExitCarBtn", common).gameObject;
        g.btnBuy = Make.Off(Make.Image("BtnBuy", common).gameObject);
        g.toggleConfigGO = Toggle("ToggleConfig", common);
        g.toggleAbsGO = Toggle("ToggleAbs", common);
        g.toggleTcGO = Toggle("ToggleTc", common);
        g.toggleEspGO = Toggle("ToggleEsp", common);

        g.hudGUI = Make.Obj("HUD", canvas);
        Transform hud = g.hudGUI.transform;
        g.money = Make.Text("Money", hud).gameObject;
        g.hudRace = Make.Obj("HudRace", hud);
        g.timer = Make.Text("Time", g.hudRace.transform).gameObject;
        g.cpCounter = Make.Text("CpCounter", g.hudRace.transform).gameObject;
        g.hudFreeRide = Make.Off(Make.Obj("HudFreeRide", hud));
        g.messagesGUI = Make.Obj("MessagesGUI", canvas);
        g.messages = Make.Off(Make.Text("Message", g.messagesGUI.transform).gameObject);
        g.pauseGUI = Make.Dialog("Pause", canvas);
        g.gameOverGUI = Make.Dialog("GameOver", canvas);
        g.restartBtn = Make.Image("RestartBtn", g.gameOverGUI.transform).gameObject;
        g.briefing = Make.Dialog("Briefing", canvas);
        // Make.Image returns the Image component, so hiding it goes through its gameObject.
        g.helpImage = Make.Image("HelpImage", canvas);
        g.helpImage.gameObject.SetActive(false);
        g.HelpGUI = Make.Dialog("Help", canvas);
        g.carServiceGui = Make.Dialog("CarServiceGui", canvas);
        g.freeCoinsDialog = Make.Dialog("FreeCoinsDialog", canvas);
        g.dailyBonusDialog = Make.Dialog("DailyBonusDialog", canvas);
        g.noConnectionDialog = Make.Dialog("NoConnectionDialog", canvas);
        g.noVideoDialog = Make.Dialog("NoVideoDialog", canvas);
        g.penaltyDialog = Make.Dialog("PenaltyDialog", canvas);
        g.bribeDialog = Make.Dialog("BribeDialog", canvas);

        // The Prefabs parent is inactive, so the two message templates never show on their own.
        Transform prefabs = Make.Off(Make.Obj("Prefabs")).transform;
        g.floatingMessages = Message("FloatingMessage", prefabs);
        g.expandingMessages = Message("ExpandingMessage", prefabs);
    }

    static GameObject Toggle(string name, Transform parent)
    {
        // Unlike Make.Text and Make.Image, this creates no RectTransform, only a plain object with
        // a Toggle.
        GameObject go = Make.Obj(name, parent);
        go.AddComponent<Toggle>();
        return go;
    }

    static GameObject Message(string name, Transform prefabs)
    {
        GameObject go = Make.Text(name, prefabs).gameObject;
        go.AddComponent<FloatingMessages>();
        return go;
    }

    /// <summary>
    /// The Player tag is what CarServiceTrigger and MarketPlace test for. The car gets a 2×1.5×4
    /// body box and a 1×2×1 trigger door two units to its left, where CarEntrance notices the
    /// walking player.
    /// </summary>
    static GameObject Car(string name, GUIController gui)
    {
        GameObject car = Make.Obj(name);
        car.tag = "Player";
        Make.Box(car, 2, 1.5f, 4);
        car.AddComponent<RCC_CarControllerV3>();
        car.AddComponent<CarBounce>();
        // The door is a separate child with its own trigger, so entering it is reported apart from
        // the car's solid body.
        Make.Box(Make.Obj("CarDoor", car.transform, -2, 0, 0), 1, 2, 1, true).gameObject.AddComponent<CarEntrance>();
        // Both light systems take their buttons from the same carBtnsGui. Btn reuses a button that
        // already exists, so the three cars share one set of buttons.
        Lights2(car.AddComponent<CarLights2>(), car.transform, gui.carBtnsGui.transform);
        Lights(Make.Obj("Lights", car.transform).AddComponent<CarLights>(), gui.carBtnsGui.transform);
        return car;
    }

    /// <summary>
    /// Each level gets three hidden 6×4×1 trigger checkpoints 20 units apart along z. For example,
    /// Level2Cp3 sits at (-15, 0, 60).
    /// </summary>
    static GameObject Level(string name, float x)
    {
        GameObject level = Make.Obj(name);
        var cps = Make.Obj("Checkpoints", level.transform).AddComponent<Checkpoints>();
        cps.checkpoints = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject cp = Make.Off(Make.Obj(name + "Cp" + (i + 1), cps.transform, x, 0, 20 * (i + 1)));
            Make.Box(cp, 6, 4, 1, true);
            cp.AddComponent<Checkpoint>();
            cps.checkpoints[i] = cp.transform;
        }
        return level;
    }

    static void Service()
    {
        var service = Make.Obj("CarService", null, 30, 0, 0).AddComponent<CarService>();
        Transform t = service.transform;
        // 1 << 9 is 512, a mask holding only layer 9, which is the layer the TV is set to further
        // down.
        service.myLayerMask = 1 << 9;
        GameObject man = Make.Obj("Serviceman", t, 3, 0, 3);
        service.anim = man.AddComponent<Animator>();
        man.AddComponent<CarServiceman>();
        // The service spot hands its CarService to CarServiceTrigger, which sends InPlace for the
        // car or PlayerFpsInPlace for the walking player.
        Make.Box(Make.Obj("ServiceSpot", t), 8, 3, 8, true).gameObject.AddComponent<CarServiceTrigger>().carService = service;
        // The market place starts hidden with a 4×3×4 trigger. Its MarketPlace.Buying calls the
        // CarRepair beside it, priced at 400, on the player's car.
        service.marketPlace = Make.Off(Make.Obj("MarketPlace", t));
        Make.Box(service.marketPlace, 4, 3, 4, true);
        service.marketPlace.AddComponent<MarketPlace>().curBuyBtnImage = new Sprite("Repair");
        service.marketPlace.AddComponent<CarRepair>().price = 400;
        GameObject tv = Make.Obj("TV", t, -2, 1.6f, 1.5f);
        tv.layer = 9;
        Make.Box(tv, 1, 1, 0.2f);
    }

    static void Lights2(CarLights2 l, Transform car, Transform btns)
    {
        // Headlights and all four blinkers start switched off, and the blink delay is one second.
        l.lights = new[] { Make.Off(Make.Obj("HeadL", car, -0.7f, 0.5f, 2)), Make.Off(Make.Obj("HeadR", car, 0.7f, 0.5f, 2)) };
        l.leftLights = new[] { Make.Off(Make.Obj("BlinkFL", car, -0.9f, 0.5f, 2)), Make.Off(Make.Obj("BlinkBL", car, -0.9f, 0.5f, -2)) };
        l.rightLights = new[] { Make.Off(Make.Obj("BlinkFR", car, 0.9f, 0.5f, 2)), Make.Off(Make.Obj("BlinkBR", car, 0.9f, 0.5f, -2)) };
        l.btnFrontLight = Btn("BtnFront2", btns);
        l.btnLeftBlink = Btn("BtnLeft2", btns);
        l.btnRightBlink = Btn("BtnRight2", btns);
        l.btnColorFrontLightOn = Color.yellow;
        l.btnColorFrontLightOff = Color.white;
        l.btnColorLeftBlinkOn = Color.green;
        l.btnColorLeftBlinkOff = Color.white;
        l.blinkDelay = 1;
    }

    static void Lights(CarLights l, Transform btns)
    {
        l.delay = 1;
        l.lightOnMaterial = new Material("LightOn");
        l.lightOnMaterialPovorot = new Material("LightOnTurn");
        l.lightOffMaterial = new Material("LightOff");
        Transform t = l.transform;
        // Every lamp starts with the shared off material, so at build time all lamps look unlit.
        l.backLeftLight = Lamp("LampBL", t, l.lightOffMaterial);
        l.backRightLight = Lamp("LampBR", t, l.lightOffMaterial);
        l.frontLeftLight = Lamp("LampFL", t, l.lightOffMaterial);
        l.frontRightLight = Lamp("LampFR", t, l.lightOffMaterial);
        l.rearLight = Lamp("RearLamp", t, l.lightOffMaterial);
        l.stopLight = Lamp("StopLamp", t, l.lightOffMaterial);
        l.frontLight = Lamp("FrontLamp", t, l.lightOffMaterial);
        l.spotlight1 = Make.Off(Make.Obj("Spot1", t));
        l.spotlight2 = Make.Off(Make.Obj("Spot2", t));
        l.horn = new AudioClip("Horn", 1);
        l.btnLeftLight = Btn("BtnLeft", btns);
        l.btnRightLight = Btn("BtnRight", btns);
        l.btnEmergencyLight = Btn("BtnHazard", btns);
        l.btnFrontLight = Btn("BtnFront", btns);
        l.leftLightColor = l.rightLightColor = Color.green;
        l.emergencyLightColor = Color.red;
        l.frontLightColor = Color.yellow;
        // Buttons are drawn at alpha 0.4 when off and fully opaque when on.
        l.alphaBtnOff = 0.4f;
        l.alphaBtnOn = 1;
    }

    /// <summary>
    /// Transform.Find looks only among the direct children of btns. The first car creates each
    /// button, and later cars find and reuse it.
    /// </summary>
    static Image Btn(string name, Transform btns)
    {
        Transform t = btns.Find(name);
        return t ? t.GetComponent<Image>() : Make.Image(name, btns);
    }

    static GameObject Lamp(string name, Transform parent, Material m)
    {
        GameObject go = Make.Obj(name, parent);
        go.AddComponent<MeshRenderer>().material = m;
        return go;
    }
}
