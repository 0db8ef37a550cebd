/*
 * Builds the shops and what they sell onto the GameController2. That means an achievements panel,
 * three shop zones along z, tuning items, and the player car with its tuning parts and doors. It
 * also builds a home holding electronics, food, a pan and stove, a door and keys. Each sold thing
 * exists as a shop item and as a matching home or car item, and the lists the controller keeps
 * (achives, tuningOnCar, electronics, foodInHome, props, keys) are filled here. props ends with
 * one element, which CityScene2 reads later.
 */
using UnityEngine;
using UnityEngine.UI;

// The city's shops (tuning, electronics, food), the car with its tuning spots and doors, and the home with its spots, props and keys.
public static class CityShops
{
    public static void Build(GameController2 gc)
    {
        gc.achives = Achives(gc.dialogBuy.transform.parent);
        // Each zone is an 8 by 4 by 8 box at x 10 and the given z, so the electronics zone at z 22
        // spans x 6 to 14 and z 18 to 26.
        Zone("TuningShop", ProductType.Tuning, 10);
        Zone("ElectronicsShop", ProductType.Electronics, 22);
        Zone("FoodShop", ProductType.Food, 34);

        var hood = Make.Item<InteractiveTuningShop>("ShopHood", null, 8, 1, 12);
        // No tuningType is set for the hood, so it keeps the field's default, unlike the bump.
        hood.num = 9;
        hood.price = 300;
        hood.icon = new Sprite("Hood");
        var bump = Make.Item<InteractiveTuningShop>("ShopBump", null, 12, 1, 12);
        bump.num = 5;
        bump.tuningType = TuningType.FrontBump;
        bump.price = 200;
        bump.icon = new Sprite("Bump");

        GameObject car = Make.Obj("Car", null, 30, 0, 10);
        car.tag = "Player";
        Make.Box(car, 2, 1, 3).center = new Vector3(0, 0.5f, 0);
        car.AddComponent<RCC_CarControllerV3>().enabled = false;
        car.AddComponent<RCC_EnterExitCar>();
        var tuning = car.AddComponent<TuningOnCar>();
        tuning.body = new Material("CarBody");
        tuning.tuning = new GameObject[16];
        TuningType[] slots = { TuningType.BackBump, TuningType.FrontBump, TuningType.Hood, TuningType.Side };
        Vector3[] spots = { new Vector3(0, 0.5f, -2.5f), new Vector3(0, 0.5f, 2.5f), new Vector3(0, 1.5f, 1.5f), new Vector3(1.2f, 0.3f, 1.5f) };
        for (int i = 0; i < 16; i++)
        {
            // i / 4 picks both the slot and the spot, so parts come in four groups of four sharing
            // one spot. For example, i 9 gives group 2, a Hood at (0, 1.5, 1.5).
            Vector3 p = spots[i / 4];
            var part = Make.Item<InteractiveTuningCar>("Tuning" + i, car.transform, p.x, p.y, p.z);
            part.type = slots[i / 4];
            part.tag = "Interactive";
            Make.Obj("Tuning" + i + "Grille", part.transform).AddComponent<MeshRenderer>().material = new Material("Chrome");
            tuning.tuning[i] = part.gameObject;
        }
        gc.tuningOnCar = tuning;

        AudioClip doorClip = new AudioClip("DoorClip", 0.5f);
        InteractiveDoor doorL = Door("CarDoorL", car.transform, -1.2f, 0, new Vector3(0.2f, 1, 1), doorClip);
        InteractiveDoor doorR = Door("CarDoorR", car.transform, 1.2f, 0, new Vector3(0.2f, 1, 1), doorClip);
        doorL.isCar = doorR.isCar = true;
        doorL.keyIdForDoorExtra = doorR.keyIdForDoorExtra = 1;

        GameObject home = Make.Obj("Home", null, 40, 0, 20);
        var onHome = home.AddComponent<ElectronicsOnHome>();
        var inCar = car.AddComponent<ElectronicsInCar>();
        ElectronicType[] kinds = { ElectronicType.Monitor, ElectronicType.TV, ElectronicType.Piano, ElectronicType.Speaker };
        onHome.electronics = new GameObject[4];
        inCar.electronics = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            string n = kinds[i].ToString();
            // i 0 to 3 give shop items at x 7, 9, 11 and 13 and z 24, inside the electronics zone,
            // priced 100 to 400.
            var shop = Make.Item<InteractiveElectronicsShop>("Shop" + n, null, 7 + 2 * i, 1, 24);
            shop.num = i;
            shop.price = 100 * (i + 1);
            shop.icon = new Sprite(n);
            var item = Make.Item<InteractiveElectronicsHome>(n, home.transform, 2 + 2 * i, 1, 2);
            item.type = kinds[i];
            item.tag = "Interactive";
            onHome.electronics[i] = item.gameObject;
            // All four car copies share the spot (-0.6, 1.3, -1.8), scaled to 0.6. The bag below
            // takes the mirror spot at x 0.6.
            inCar.electronics[i] = Make.Item<InteractiveElectronicsDelivery>("Car" + n, car.transform, -0.6f, 1.3f, -1.8f).gameObject;
            inCar.electronics[i].transform.localScale = Vector3.one * 0.6f;
        }
        gc.electronicsOnHome = onHome;
        gc.electronicsInCar = inCar;
        // Indices 1, 2 and 3 are the TV, piano and speaker by the order of kinds, so reordering
        // kinds moves these extras.
        GameObject tv = onHome.electronics[1];
        tv.AddComponent<TVAds>().screen = Make.Off(Make.Obj("TVScreen", tv.transform, 0, 0.2f, 0));
        GameObject piano = onHome.electronics[2];
        piano.GetComponent<InteractiveObject>().ringClip = new AudioClip("PianoClip", 3);
        piano.AddComponent<AchiveEvent>().achiveType = AchiveType.Piano;
        onHome.electronics[3].GetComponent<InteractiveObject>().ringClip = new AudioClip("SpeakerClip", 5);

        var food = home.AddComponent<FoodInHome>();
        string[] foods = { "Bread", "Cola", "Dumplings", "Cutlets" };
        food.food = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            var f = Make.Item<InteractiveFoodHome>(foods[i], home.transform, 2 + 2 * i, 1, 8);
            f.icon = new Sprite(foods[i]);
            f.ringClip = new AudioClip("EatClip", 1);
            food.food[i] = f.gameObject;
            // Cutlets, index 3, get a home item but no shop item. The index 3 item gets the Cook
            // achievement below.
            if (i == 3) continue;
            var shop = Make.Item<InteractiveFoodShop>("Shop" + foods[i], null, 7 + 2 * i, 1, 36);
            shop.num = i;
            shop.price = 50;
            shop.icon = f.icon;
        }
        // A second bread shop item fills x 13, the slot Cutlets skip. Its num is not set here.
        var bread = Make.Item<InteractiveFoodShop>("ShopBread2", null, 13, 1, 36);
        bread.price = 50;
        bread.icon = food.food[0].GetComponent<InteractiveFoodHome>().icon;
        var cola = food.food[1].GetComponent<InteractiveFoodHome>();
        cola.extraClip = new AudioClip("BurpClip", 1);
        cola.gameObject.AddComponent<AchiveEvent>().achiveType = AchiveType.Burp;
        var dumplings = food.food[2].GetComponent<InteractiveFoodHome>();
        dumplings.semifinished = true;
        dumplings.numFromShop = 2;
        dumplings.numToCook = 3;
        food.food[3].AddComponent<AchiveEvent>().achiveType = AchiveType.Cook;
        food.bag = Make.Item<InteractiveBag>("Bag", car.transform, 0.6f, 1.3f, -1.8f).gameObject;
        food.bag.transform.localScale = Vector3.one * 0.6f;
        gc.foodInHome = food;

        var seat = Make.Obj("CarSeat", car.transform, -0.5f, 1, 0.8f).AddComponent<TriggerEnterCar>();
        Make.Box(seat.gameObject, 0.5f, 0.5f, 0.5f);
        // The seat keeps the left door as its main door and the right one in a list, along with
        // the car's electronics and the bag.
        seat.interactiveDoor = doorL;
        seat.interactiveDoors = new[] { doorR };
        seat.electronicsInCar = inCar;
        seat.bag = food.bag;

        var pan = Make.Item<InteractivePropStatic>("Pan", home.transform, 2, 1, 14);
        pan.icon = new Sprite("Pan");
        pan.helpTrigger = Make.Obj("PanHelp", home.transform, 2, 2.5f, 14).AddComponent<Highlight>();
        pan.helpTrigger.num = 31;
        var stove = Make.Item<InteractivePropDynamic>("PanOnStove", home.transform, 10, 1, 8);
        stove.tag = "Interactive";
        // The stove spot is set to quest 3. Like the wheel spot, it lists StoveFire to enable and
        // StoveCold to disable at one place.
        stove.completedQuest = 3;
        stove.enableObjects = new[] { Make.Off(Make.Obj("StoveFire", home.transform, 10, 0.5f, 8)) };
        stove.disableObjects = new[] { Make.Obj("StoveCold", home.transform, 10, 0.5f, 8) };
        // Replaces props with just the stove. CityScene2 keeps this as element 0 and adds its
        // wheel spot.
        gc.props.props = new[] { stove.gameObject };

        Door("HomeDoor", home.transform, 6, 14, new Vector3(1, 2, 0.2f), doorClip);
        string[] keys = { "CarKey", "SpareKey", "KeySpot" };
        gc.keys.keys = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var key = Make.Item<InteractiveKey>(keys[i], home.transform, 12 + 2 * i, 1, 14);
            key.num = i;
            key.icon = new Sprite(keys[i]);
            // All three keys pass through Make.Off, with num equal to their index and x at 12, 14
            // and 16.
            gc.keys.keys[i] = Make.Off(key.gameObject);
        }
        gc.keys.keys[0].GetComponent<InteractiveKey>().numExtra = 2;
        gc.keys.keys[2].GetComponent<InteractiveKey>().completedQuest = 4;
        var friend = Make.Item<EnableByHand>("Friend", home.transform, 10, 1, 14);
        // The friend lists CarKey and SpareKey to enable but not KeySpot, the key tied to quest 4.
        friend.enableObjects = new[] { gc.keys.keys[0], gc.keys.keys[1] };
        friend.disableObjects = new GameObject[0];
    }

    static void Zone(string name, ProductType type, float z)
    {
        GameObject go = Make.Obj(name, null, 10, 1, z);
        Make.Box(go, 8, 4, 8, true);
        go.AddComponent<ShopTrigger>().shopType = type;
    }

    static InteractiveDoor Door(string name, Transform parent, float x, float z, Vector3 size, AudioClip clip)
    {
        GameObject go = Make.Obj(name, parent, x, 1, z);
        Make.Box(go, size.x, size.y, size.z);
        var door = go.AddComponent<InteractiveDoor>();
        door.door = Make.Obj(name + "Leaf", go.transform).transform;
        door.closePosition = Make.Obj(name + "Closed", go.transform).transform;
        door.openPosition = Make.Obj(name + "Open", go.transform).transform;
        // A negative x, such as the car's left door at -1.2, turns the open pose to -70 degrees.
        // The right door and the home door at x 6 get 70.
        door.openPosition.localRotation = Quaternion.Euler(0, x < 0 ? -70 : 70, 0);
        door.speed = 2;
        door.ringClip = clip;
        return door;
    }

    static Achives Achives(Transform canvas)
    {
        var achives = Make.Obj("Achives", canvas).AddComponent<Achives>();
        achives.bigFrame = Make.Image("AchiveBig", achives.transform);
        achives.bigFrame.gameObject.SetActive(false);
        achives.ringClip = new AudioClip("AchiveClip", 1);
        achives.pics = new Sprite[5];
        achives.smallFrames = new Image[5];
        for (int i = 0; i < 5; i++)
        {
            // Casting i + 1 maps slots 0 to 4 onto enum values 1 to 5, skipping 0. So pics[0] and
            // the frame named from value 1 belong together.
            string n = ((AchiveType)(i + 1)).ToString();
            achives.pics[i] = new Sprite(n);
            achives.smallFrames[i] = Make.Image("Achive" + n, achives.transform);
        }
        return achives;
    }
}
