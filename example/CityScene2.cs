/*
 * Finishes the city on a GameController2 that CityScene and CityShops have already filled. Build
 * finds the canvas as the parent of dialogBuy and runs six builders in order. Gopniki links a
 * GopnikQuest to two gopnik animators, a victim, car wheels, stolen wheels, a wheel spot and a
 * Bouncer, and Lift sets up a three-floor LiftController. Entrance chains three Highlights and two
 * InteractiveEntrances that swap the street and the home, and Traffic gives CreateAI its objects
 * and a four-node path. Helpers and Looks place one of each small script, mostly on the canvas.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

// The city scene's second part: the gopnik quest, the lift, the entrance, traffic, highlights, helpers and looks.
public static class CityScene2
{
    public static void Build(GameController2 gc)
    {
        // CityScene made dialogBuy under the Canvas, so its parent is the Canvas without a name
        // lookup.
        Transform canvas = gc.dialogBuy.transform.parent;
        Gopniki(gc);
        Lift(gc);
        Entrance();
        Traffic(gc);
        Helpers(canvas);
        Looks(canvas);
    }

    static Animator Anim(string name, Transform parent, float x, float y, float z)
    {
        return Make.Obj(name, parent, x, y, z).AddComponent<Animator>();
    }

    /// <summary>
    /// Makes a box of size by 4 by size and lifts its center by one unit, so for size 4 it spans y
    /// -1 to 3 around the object.
    /// </summary>
    static GameObject Zone(string name, float x, float z, float size, Transform parent = null)
    {
        GameObject go = Make.Obj(name, parent, x, 0, z);
        Make.Box(go, size, 4, size, true).center = Vector3.up;
        return go;
    }

    static T Button<T>(string name, Transform parent, float x, float y, float z) where T : InteractiveObject
    {
        T b = Make.Item<T>(name, parent, x, y, z);
        b.transform.localScale = Vector3.one * 0.2f;
        return b;
    }

    // Quest 0 done and quest 2 not: the gopniki hold the victim and the stolen wheels; the bouncer helps; the wheels back on the car complete quest 2.
    static void Gopniki(GameController2 gc)
    {
        var quest = Make.Obj("GopnikQuest", null, -20, 0, 0).AddComponent<GopnikQuest>();
        Animator g0 = Anim("Gopnik0", null, -27, 0, 0), g1 = Anim("Gopnik1", null, -27, 0, -5);
        quest.gopniki = new[] { Make.Off(g0.gameObject), Make.Off(g1.gameObject) };
        quest.victim = Make.Off(Make.Obj("Victim", null, -20, 0, 0));
        Transform car = Make.Obj("GopnikCar", null, -32, 0, 6).transform;
        quest.carWheels = new GameObject[4];
        // Integer maths places the wheels at the car's corners: x is -1, 1, -1, 1 from i % 2 and z
        // is -1.5, -1.5, 1.5, 1.5 from i / 2, so i 2 lands at (-1, 0.4, 1.5).
        for (int i = 0; i < 4; i++) quest.carWheels[i] = Make.Obj("GopnikCarWheel" + i, car, i % 2 * 2 - 1, 0.4f, i / 2 * 3 - 1.5f);
        var stolen = Make.Item<InteractivePropStatic>("StolenWheels", null, -25, 0.4f, -2.5f);
        stolen.num = 1;
        stolen.icon = new Sprite("Wheels");
        quest.stolenWheels = new[] { Make.Off(stolen.gameObject) };
        var spot = Make.Item<InteractivePropDynamic>("WheelSpot", car, -1, 0.4f, 0);
        spot.tag = "Interactive";
        spot.completedQuest = 2;
        // The spot's enableObjects is the same array as quest.carWheels.
        spot.enableObjects = quest.carWheels;
        // Rebuilds props as two elements, keeping element 0 from CityShops and adding the spot.
        // props must already hold at least one element, or this index throws.
        gc.props.props = new[] { gc.props.props[0], spot.gameObject };

        GameObject b = Make.Off(Make.Obj("Bouncer", null, -20, 0, 4));
        // A center of 0.9 is half the 1.8 height, so the box stands on the object's origin.
        Make.Box(b, 0.6f, 1.8f, 0.6f).center = new Vector3(0, 0.9f, 0);
        b.AddComponent<NavMeshAgent>().stoppingDistance = 1;
        b.AddComponent<ThirdPersonCharacter>();
        b.AddComponent<Animator>();
        var bouncer = b.AddComponent<Bouncer>();
        bouncer.gopnikQuest = quest;
        bouncer.enableObjects = new[] { gc.dialogHelpFriend };
        bouncer.violinMan = Make.Obj("ViolinMan", null, -15, 0, 8);
        bouncer.violinStatic = Make.Obj("ViolinStatic", bouncer.violinMan.transform, 0.3f, 1.2f, 0);
        bouncer.violinDynamic = Make.Off(Make.Obj("ViolinDynamic", null, -15, 0, 7));

        // It is parented to the victim at offset zero, so the zone sits where the victim stands.
        var trigger = Zone("GopnikTrigger", 0, 0, 4, quest.victim.transform).AddComponent<GopnikTrigger>();
        trigger.anim = g0;
        trigger.Bouncer = b;
        trigger.helpCylinderPlace = Make.Obj("HelpPlace", quest.victim.transform, 0, 2, 0);
        trigger.helpCylinderBouncer = Make.Off(Make.Obj("HelpBouncer", bouncer.violinMan.transform, -5, 2, -4));
        // Each gopnik gets its own knock trigger, and only g0's has punch set. Both share the one
        // bouncer object.
        Knock("GopnikTrigger0", g0, b, true);
        Knock("GopnikTrigger1", g1, b, false);
    }

    /// <summary>
    /// Adds a child under the gopnik with GopnikTrigger0 and a 2 by 3 by 2 box. The trigger keeps
    /// that box as its collider, along with the gopnik's animator.
    /// </summary>
    static void Knock(string name, Animator gopnik, GameObject bouncer, bool punch)
    {
        GameObject go = Make.Obj(name, gopnik.transform);
        var t = go.AddComponent<GopnikTrigger0>();
        t.collider = Make.Box(go, 2, 3, 2, true);
        t.anim = gopnik;
        t.Bouncer = bouncer;
        t.punch = punch;
    }

    // Three floors 3 m apart; the shaft's trigger spans them all, so a rider stays inside while the cabin goes.
    static void Lift(GameController2 gc)
    {
        var lift = gc.liftController = Make.Obj("Lift", null, -50, 0, 30).AddComponent<LiftController>();
        lift.cabin = Make.Obj("Cabin", lift.transform).transform;
        lift.cabin.gameObject.AddComponent<AudioSource>();
        lift.cabinLeftDoor = Anim("CabinDoorL", lift.cabin, -0.5f, 1, -1).transform;
        lift.cabinRightDoor = Anim("CabinDoorR", lift.cabin, 0.5f, 1, -1).transform;
        // Three heights sit at indices 0 to 2, while the buttons below get floor numbers 1 to 3
        // from i + 1.
        lift.floorHeights = new float[] { 0, 3, 6 };
        lift.leftDoors = new Transform[3];
        lift.rightDoors = new Transform[3];
        lift.openDoorsFx = new AudioClip("LiftDoors", 1);
        lift.MoveCabinFx = new AudioClip("LiftMove", 2);
        AudioClip ring = new AudioClip("LiftButton", 0.3f);
        for (int i = 0; i < 3; i++)
        {
            // 3 * i + 1 places each floor's doors one unit above that floor's height: 1, 4 and 7.
            lift.leftDoors[i] = Anim("FloorDoorL" + (i + 1), lift.transform, -0.5f, 3 * i + 1, -1.2f).transform;
            lift.rightDoors[i] = Anim("FloorDoorR" + (i + 1), lift.transform, 0.5f, 3 * i + 1, -1.2f).transform;
            var call = Button<InteractiveLiftButtonOutside>("LiftCall" + (i + 1), lift.transform, 1.5f, 3 * i + 1.2f, -1.2f);
            call.floor = i + 1;
            call.ringClip = ring;
            // The inside buttons hang on the cabin, one above another at y 1, 1.3 and 1.6, so they
            // travel with it.
            var go = Button<InteractiveLiftButtonInside>("LiftGo" + (i + 1), lift.cabin, 0.8f, 1 + 0.3f * i, 0.9f);
            go.floor = i + 1;
            go.ringClip = ring;
        }
        GameObject shaft = Make.Obj("LiftTrigger", lift.transform, 0, 4.5f, 0);
        // Centered at y 4.5 with height 9, the box spans y 0 to 9 above the lift's base, covering
        // heights 0, 3 and 6.
        Make.Box(shaft, 2, 9, 2, true);
        shaft.AddComponent<LiftTrigger>();
    }

    /// <summary>
    /// Makes a Zone at x -50 and the given z, then sets the Highlight's number and whether an event
    /// disables it.
    /// </summary>
    static Highlight Help(string name, int num, float z, bool byEvent)
    {
        var h = Zone(name, -50, z, 3).AddComponent<Highlight>();
        h.num = num;
        h.disableByEvent = byEvent;
        return h;
    }

    // The street door at z -28 leads into the home (z -40); the home door leads back out.
    static void Entrance()
    {
        // Numbers 21, 22 and 23 run from the street at z -20 to the door at -27 to the home at
        // -39. Only the first is not disabled by event.
        Highlight walk = Help("HelpWalk", 21, -20, false), door = Help("HelpEntrance", 22, -27, true), home = Help("HelpHome", 23, -39, true);
        // Each Highlight's next holds the following one, passed through Make.Off, so the chain
        // goes walk, door, home.
        walk.next = new[] { Make.Off(door.gameObject) };
        door.next = new[] { Make.Off(home.gameObject) };
        GameObject street = Make.Obj("StreetSide", null, -50, 0, -20), inside = Make.Off(Make.Obj("HomeInside", null, -50, 0, -40));
        // Going in: the door is at z -28 and leads out at z -40 turned 180, enabling the home and
        // disabling the street. The second door does the reverse from z -37 to -25, with no turn
        // and insideHome set.
        var toHome = Door("EntranceStreet", -28, "HomeOutPoint", -40, 180, inside, street, false);
        toHome.helpTrigger = door;
        toHome.podezd = Make.Obj("Podezd", null, -50, 0, -29).transform;
        toHome.spawnPoint = Make.Obj("PodezdSpot", null, -50, 0, -45).transform;
        Door("EntranceHome", -37, "StreetOutPoint", -25, 0, street, inside, true).helpTrigger = home;
    }

    static InteractiveEntrance Door(string name, float z, string outName, float outZ, float turn, GameObject on, GameObject off, bool insideHome)
    {
        var e = Make.Item<InteractiveEntrance>(name, null, -50, 1.25f, z);
        e.outPoint = Make.Obj(outName, null, -50, 0, outZ).transform;
        e.outPoint.rotation = Quaternion.Euler(0, turn, 0);
        e.enabledObjects = new[] { on };
        e.disabledObjects = new[] { off };
        e.insideHome = insideHome;
        e.ringClip = new AudioClip("EntranceDoor", 1);
        return e;
    }

    // A looped road far west (x -110..-290); its nodes sit on layer 9.
    static void Traffic(GameController2 gc)
    {
        GameObject spawner = Make.Obj("AISpawner");
        gc.aiSpawner = spawner.transform;
        var ai = spawner.AddComponent<CreateAI>();
        ai.createHumans = ai.createVehicles = true;
        ai.maxHumans = ai.maxVehicles = 3;
        // Bit 9 gives the value 512, matching the layer 9 set on each waypoint below. A node on
        // another layer falls outside this mask.
        ai.nodeMask = 1 << 9;
        ai.humanPrefabs = new[] { Human("HumanA"), Human("HumanB") };
        ai.vehiclePrefabs = new[] { Car("TrafficCarA"), Car("TrafficCarB") };
        Transform path = Make.Obj("TrafficPath", null, -200, 0, 0).AddComponent<SWS.PathManager>().transform;
        for (int i = 0; i < 4; i++)
        {
            // These are offsets from the path at x -200: i 0 to 3 give (90, 40), (-90, 40), (-90,
            // -40) and (90, -40), the four corners in order around a rectangle.
            GameObject node = Make.Obj("Waypoint " + i, path, i == 0 || i == 3 ? 90 : -90, 0, i < 2 ? 40 : -40);
            node.layer = 9;
            Make.Box(node, 1, 1, 1);
        }
    }

    static GameObject Human(string name)
    {
        // Each human object is placed at (-100, 0, 100) and tagged Human. The car objects sit 10
        // units further along z.
        GameObject h = Make.Off(Make.Obj(name, null, -100, 0, 100));
        h.tag = "Human";
        Make.Box(h, 0.5f, 1.8f, 0.5f).center = new Vector3(0, 0.9f, 0);
        return h;
    }

    static GameObject Car(string name)
    {
        GameObject car = Make.Off(Make.Obj(name, null, -100, 0, 110));
        car.tag = "VehicleCollider";
        Make.Box(car, 2, 1.5f, 4).center = new Vector3(0, 0.75f, 0);
        car.AddComponent<SWS.splineMove>().speed = 10;
        var t = car.AddComponent<TrafficCar>();
        t.wheelDirection = Vector3.right;
        t.horn = new AudioClip("Horn", 1);
        t.color = new[] { Color.red, Color.green, Color.white };
        t.body = Make.Obj(name + "Body", car.transform).AddComponent<MeshRenderer>();
        t.body.material = new Material("CarPaint");
        t.wheels = new Transform[4];
        for (int i = 0; i < 4; i++) t.wheels[i] = Make.Obj(name + "Wheel" + i, car.transform, i % 2 * 2 - 1, 0.4f, i / 2 * 3 - 1.5f).transform;
        GameObject front = Make.Obj(name + "Front", car.transform, 0, 0.75f, 3);
        // The front object sits at z 3 and its box is 2 deep, so it covers z 2 to 4, just ahead of
        // the body's front at z 2.
        t.frontTrigger = Make.Box(front, 2, 1.5f, 2, true);
        front.AddComponent<FrontCarTrigger>();
        return car;
    }

    // One of each small helper, on a lane at z 60 (CarZone ahead of the city car) or on the canvas.
    static void Helpers(Transform canvas)
    {
        Make.Obj("HiddenAtStart", null, -20, 0, 60).AddComponent<DisableAtStart>();
        Make.Off(Make.Obj("ShortNotice", canvas)).AddComponent<DisableByTime>().delay = 3;
        var sw = Make.Obj("Switcher", canvas).AddComponent<EnableDisable>();
        sw.enableObjects = new[] { Make.Off(Make.Obj("SwitchOn", canvas)) };
        sw.disableObjects = new[] { Make.Obj("SwitchOff", canvas) };
        // A 4-wide zone at (30, 24) is given the road block at (30, 0, 30) to disable.
        Zone("CarZone", 30, 24, 4).AddComponent<EnablerDisabler>().disableGO = new[] { Make.Obj("RoadBlock", null, 30, 0, 30) };
        Make.Obj("VisibleScript", null, -40, 0, 60).AddComponent<MeshRenderer>().gameObject.AddComponent<EnablerDisabler1>();
        GameObject pose = Make.Obj("PoseMarker", null, -50, 1, 60);
        pose.transform.rotation = Quaternion.Euler(0, 90, 0);
        pose.AddComponent<TransformPositionAtStart>().obj = Make.Obj("PosedThing", null, -50, 0, 70).transform;
        Make.Obj("TagSetter").AddComponent<InteractiveTagSetter>().objects = new[] { Make.Obj("TaggedThing", null, -60, 0, 60).transform };
        Make.Obj("TestAdsPanel", canvas).AddComponent<TestAds>();
        Zone("AnalyticsZone", -20, 70, 3).AddComponent<TriggerAnalytics>().eventName = "Enter Yard";
        Make.Obj("EscExit").AddComponent<ExitByEscBtn>();
        Make.Obj("SceneReset").AddComponent<RCC_ResetScene>();
    }

    static void Looks(Transform canvas)
    {
        Make.Obj("FadeSprite", null, -20, 2, -60).AddComponent<SpriteRenderer>().gameObject.AddComponent<FadeDisplay>();
        Make.Obj("Watcher", null, -30, 0, -60).AddComponent<LookOnPlayer>();
        Make.Text("FloatingMessage", canvas, "+100").gameObject.AddComponent<FloatingMessages>();
        var picker = Make.Obj("ColorPicker", canvas).AddComponent<ColorPickerBySliders>();
        // The starting values are 1, 0.5 and 0, all inside a Slider's default 0 to 1 range.
        picker.redSlider = Slider("SliderR", canvas, 1);
        picker.greenSlider = Slider("SliderG", canvas, 0.5f);
        picker.blueSlider = Slider("SliderB", canvas, 0);
        var tr = Make.Text("TranslateText", canvas).gameObject.AddComponent<Translate>();
        tr.ru = "Привет";
        tr.en = "Hello";
    }

    static Slider Slider(string name, Transform canvas, float value)
    {
        var s = Make.Obj(name, canvas).AddComponent<Slider>();
        s.value = value;
        return s;
    }
}
