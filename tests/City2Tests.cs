/*
 * Drives the city scene with scripted steps and checks the game state that results, using xUnit.
 * Each test starts from Play.Scene or Quests. It then feeds Play.Do command strings (move, wait,
 * click, face, axis, key, load) and Play.Use interactions, and asserts on which objects are
 * active, where they are, animator parameters, the sound, analytics and scene lines counted by
 * Play, and PlayerPrefs. The helpers On, Pos, Door and Anim find an object by name through
 * Play.Obj. On a removed object they fail on the null, so removed objects are checked with
 * Assert.Null(Play.Obj(...)) instead. Many assertions depend on exact wait totals, so changing a
 * duration in a step shifts every check after it.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The city's second part: the gopnik quest, the lift, the entrance, traffic, highlights, scene helpers and looks.
public class City2Tests
{
    static bool On(string name) { return Play.Obj(name).activeInHierarchy; }
    static Vector3 Pos(string name) { return Play.Obj(name).transform.position; }
    static int Door(string name) { return Play.Get<Animator>(name).GetInteger("speed"); }
    static bool Anim(string name, string param) { return Play.Get<Animator>(name).GetBool(param); }

    /// <summary>
    /// Writes the quest states between a fresh scene and a reload, so the reload is what reads
    /// them; the 1.1 second wait lets start-up finish. The first number switches the gopnik quest:
    /// 1 puts the gopniks in the scene (GopnikQuest), 0 leaves them out (GopnikQuestOff).
    /// </summary>
    static void Quests(params int[] states)
    {
        Play.Scene("city");
        PlayerPrefsX.SetIntArray("questsStr", states);
        Play.Do("load city", "wait 1.1");
    }

    [Fact]
    public void GopnikQuest()
    {
        // With the quest open the car's first wheel stays hidden until the stolen wheels are
        // brought back.
        Quests(1, 0, 0);
        Assert.True(On("Gopnik0") && On("Gopnik1") && On("Victim") && On("StolenWheels"));
        Assert.False(On("GopnikCarWheel0"));
        // Reaching (-20, 0, 2) makes the first gopnik taunt and shows the bouncer with his help
        // marker, but not the help place.
        Play.Do("move Player -20 0 2");
        Assert.True(Anim("Gopnik0", "Taunt") && On("Bouncer") && On("HelpBouncer"));
        Assert.False(On("HelpPlace"));
        // The bouncer first refuses and opens the help dialog, then walks to (-20, 0, 4) within a
        // second.
        Play.Use("Bouncer");
        Assert.True(Anim("Bouncer", "No") && On("DialogHelpFriend"));
        Play.Do("wait 1");
        Assert.Equal(new Vector3(-20, 0, 4), Pos("Bouncer"));
        // Closing the dialog starts the fight: the static violin man gives way to the dynamic one
        // and the help marker goes.
        Play.Do("click DialogHelpFriend SetActive false");
        Assert.True(On("ViolinDynamic") && Anim("Gopnik1", "Idle"));
        Assert.False(On("ViolinMan") || On("HelpBouncer"));
        // The punch lands within 4 seconds, but the first gopnik dies only in the next 1.6. His
        // trigger collider is switched off, so he can no longer start the scene again.
        Play.Do("wait 4");
        Assert.True(Anim("Bouncer", "Punch"));
        Assert.DoesNotContain("Death", Play.Get<Animator>("Gopnik0").State());
        Play.Do("wait 1.6");
        Assert.True(Anim("Gopnik0", "Death2"));
        Assert.False(Play.Get<BoxCollider>("GopnikTrigger0").enabled);
        // Four seconds later the second gopnik is down too. The bouncer has stopped kicking and
        // stands within 1.5 units of him.
        Play.Do("wait 4");
        Assert.True(Anim("Gopnik1", "Death") && Play.Get<Animator>("Bouncer").State().Contains("Kick=False"));
        Assert.False(Play.Get<BoxCollider>("GopnikTrigger1").enabled);
        Assert.True((Pos("Bouncer") - Pos("Gopnik1")).magnitude < 1.5f);
        // Facing the bouncer from (-25.5, 0, -2.5) makes the look ray hit his Bouncer script.
        // Using him now no longer opens the dialog.
        Play.Do("move Player -25.5 0 -2.5", "face Look Bouncer");
        Assert.IsType<Bouncer>(Play.Get<RCC_EnterExitPlayer>("Look").GetHitObject());
        Play.Use("Bouncer");
        Assert.False(On("DialogHelpFriend"));
        // Carrying the wheels to the wheel spot puts the first wheel back on the car.
        Play.Do("move Player -25 0 -0.5");
        Play.Use("StolenWheels");
        Play.Do("move Player -33 0 4");
        Play.Use("WheelSpot");
        Assert.True(On("GopnikCarWheel0"));
        // After a reload the finished quest stays finished: the gopnik and the stolen wheels are
        // gone from the scene and the wheel stays on.
        Play.Do("load city", "wait 1.1");
        Assert.Null(Play.Obj("Gopnik0"));
        Assert.Null(Play.Obj("StolenWheels"));
        Assert.True(On("GopnikCarWheel0"));
    }

    [Fact]
    public void GopnikQuestOff()
    {
        // With the quest off, its objects are not in the scene at all (null, not merely inactive),
        // the wheel is already on, and the bouncer does not appear at his spot.
        Quests(0, 0, 0);
        Assert.Null(Play.Obj("Gopnik0"));
        Assert.Null(Play.Obj("Victim"));
        Assert.Null(Play.Obj("StolenWheels"));
        Assert.True(On("GopnikCarWheel0"));
        Play.Do("move Player -20 0 2");
        Assert.False(On("Bouncer"));
    }

    [Fact]
    public void Lift()
    {
        // Floors 1, 2 and 3 sit at heights 0, 3 and 6, as the player moves between call buttons
        // and the cabin height check show. Door reads the Animator integer "speed", which takes 1,
        // 0 and -1 here.
        Play.Scene("city");
        Play.Do("move Player -50 0 27");
        // Calls from floors 1 and 2 made back to back give only one LiftMove sound.
        Play.Use("LiftCall1");
        Play.Do("move Player -50 3 27");
        Play.Use("LiftCall2");
        Play.Do("move Player -50 0 27");
        Assert.Equal(1, Play.Count("sound: LiftMove"));
        // After 2 seconds the floor door on floor 1 and the right cabin door have started, while
        // the left cabin door follows 0.4 seconds later.
        Play.Do("wait 2");
        Assert.Equal(1, Door("FloorDoorL1"));
        Assert.Equal(0, Door("CabinDoorL"));
        Play.Do("wait 0.4");
        Assert.Equal(1, Door("CabinDoorR"));
        // A call while the doors are open plays one LiftDoors sound, and after 3 seconds the doors
        // are going again.
        Play.Use("LiftCall1");
        Assert.Equal(1, Play.Count("sound: LiftDoors"));
        Play.Do("wait 3");
        Assert.Equal(-1, Door("CabinDoorL"));
        Assert.Equal(1, Door("FloorDoorR1"));
        // Calling once more while the doors are closing brings them back within a second.
        Play.Use("LiftCall1");
        Play.Do("wait 1");
        Assert.Equal(1, Door("FloorDoorR1"));
        Assert.Equal(1, Door("CabinDoorL"));
        // Stepping into the cabin at (-50, 0, 30) logs a video ad. The doors then stay as they are
        // for 4.8 seconds and the floor door starts within the next 0.6.
        Play.Do("move Player -50 0 30");
        Assert.True(Play.Logged("ad: video"));
        Play.Do("wait 4.8");
        Assert.Equal(1, Door("CabinDoorL"));
        Play.Do("wait 0.6");
        Assert.Equal(-1, Door("FloorDoorL1"));
        // Two inside buttons are pressed, one from each height, and both are counted. The cabin
        // reaches height 6 within 2.5 seconds and opens the floor 3 door, with a second LiftMove
        // sound.
        Play.Use("LiftGo3");
        Play.Do("move Player -50 6 30");
        Play.Use("LiftGo2");
        Assert.Equal(2, Play.Count("analytics: Press Lift Button Inside"));
        Play.Do("wait 2.5");
        Assert.Equal(6, Pos("Cabin").y);
        Assert.Equal(1, Door("FloorDoorL3"));
        Assert.Equal(2, Play.Count("sound: LiftMove"));
        // Once the player steps out at floor 3, the doors start closing between 1.9 and 2.4
        // seconds later.
        Play.Do("move Player -50 6 27", "wait 1.9");
        Assert.Equal(1, Door("CabinDoorL"));
        Play.Do("wait 0.5");
        Assert.Equal(-1, Door("CabinDoorL"));
        Assert.Equal(-1, Door("FloorDoorR3"));
        // Called away while its doors stand open, the lift shuts them first.
        Play.Use("LiftCall3");
        Play.Do("wait 1", "move Player -50 0 27");
        Play.Use("LiftCall1");
        Play.Do("wait 3");
        Assert.Equal(-1, Door("FloorDoorL3"));
    }

    [Fact]
    public void Entrance()
    {
        Play.Scene("city");
        // The 0.1 second wait lets the scene start before the entrance is used.
        Play.Do("wait 0.1", "move Player -50 0 -26");
        Play.Use("EntranceStreet");
        // Going in moves the player to (-50, 0, -40) facing yaw 180, swaps the street for the home
        // interior and narrows the AI spawn distances to 10, 100 and 50. It also saves 3 under
        // Trigger22.
        var ai = Play.Get<CreateAI>("AISpawner");
        Assert.Equal(new Vector3(-50, 0, -40), Pos("Player"));
        Assert.Equal(180, Play.Obj("CameraPoint").transform.eulerAngles.y, 1);
        Assert.True(On("HomeInside"));
        Assert.False(On("StreetSide"));
        Assert.Equal(new Vector3(-50, 0, -45), Pos("Podezd"));
        Assert.Equal((10f, 100f, 50f), (ai.minDistanceVehicle, ai.maxDistanceVehicle, ai.maxDistanceHuman));
        Assert.True(Play.Logged("sound: EntranceDoor") && Play.Logged("analytics: Player go to home"));
        Assert.Equal(3, PlayerPrefs.GetInt("Trigger22"));
        // Coming out undoes it: the player is at (-50, 0, -25) with yaw 0, and the distances are
        // back to 100, 140 and 100, the values a fresh city has.
        Play.Use("EntranceHome");
        Assert.Equal(new Vector3(-50, 0, -25), Pos("Player"));
        Assert.Equal(0, Play.Obj("CameraPoint").transform.eulerAngles.y, 1);
        Assert.True(On("StreetSide"));
        Assert.False(On("HomeInside"));
        Assert.Equal((100f, 140f, 100f), (ai.minDistanceVehicle, ai.maxDistanceVehicle, ai.maxDistanceHuman));
    }

    [Fact]
    public void Traffic()
    {
        Play.Scene("city");
        Play.Do("wait 0.1");
        var ai = Play.Get<CreateAI>("AISpawner");
        // The pools hold three humans, and their first two entries, like the first two vehicles,
        // are of different kinds. Pooled vehicles start inactive.
        Assert.Equal(3, ai.availableHumanList.Count);
        Assert.Equal(2, ai.availableHumanList.Take(2).Select(h => h.name).Distinct().Count());
        Assert.Equal(2, ai.availableVehicleList.Take(2).Select(h => h.name).Distinct().Count());
        Assert.DoesNotContain(ai.availableVehicleList, c => c.activeSelf);
        Play.Do("wait 4");
        // After 4 seconds exactly one human is out, at least 25 units from the origin and on the
        // ground.
        GameObject human = Host.AllObjects().Single(g => g.CompareTag("Human") && g.activeInHierarchy);
        Assert.True(human.transform.position.magnitude >= 25 && human.transform.position.y == 0);
        TrafficCar car = Object.FindObjectOfType<TrafficCar>();
        var move = car.GetComponent<SWS.splineMove>();
        // The car follows TrafficPath from point 0 along x = -110, and its body takes one of the
        // colours listed in car.color.
        Assert.Equal(("TrafficPath", 0), (move.pathContainer.name, move.startPoint));
        Assert.Equal(-110, car.transform.position.x, 2);
        Assert.Contains(car.body.material.GetColor("_CarColor"), car.color);
        Quaternion wheel = car.wheels[0].localRotation;
        // A player standing in its lane at z 12 makes it honk once and stop, and its wheels have
        // turned on the way there.
        Play.Do("move Player -110 0 12", "wait 3");
        Assert.NotEqual(wheel, car.wheels[0].localRotation);
        Assert.Equal(1, Play.Count("sound: Horn"));
        float z = car.transform.position.z;
        Play.Do("wait 1");
        Assert.Equal(z, car.transform.position.z);
        // Stepping aside to x = -105 lets it move on by more than a unit within 0.3 seconds.
        Play.Do("move Player -105 0 12", "wait 0.3");
        Assert.True(car.transform.position.z > z + 1);
        // Blocking it again at z 22 stops it without a second horn.
        Play.Do("move Player -110 0 22", "wait 1");
        z = car.transform.position.z;
        Play.Do("wait 1");
        Assert.Equal(z, car.transform.position.z);
        Assert.Equal(1, Play.Count("sound: Horn"));
        Play.Do("wait 31");
        TrafficCar behind = Object.FindObjectsOfType<TrafficCar>().OrderBy(c => (c.transform.position - car.transform.position).magnitude).ElementAt(1);
        Assert.Equal(-110, behind.transform.position.x, 2);
        Assert.InRange(behind.transform.position.z, z - 6.3f, z - 5.7f);
        Play.Do("move Player -105 0 22", "wait 1");
        Assert.True(behind.transform.position.z > z - 4);
        // Once the player leaves, the car is switched off within 150 steps of 0.2 seconds,
        // returned to the vehicle pool and parked more than 200 units from the origin.
        Play.Do("move Player 0 0 22", "move Player 0 0 0");
        for (int i = 0; i < 150 && car.gameObject.activeSelf; i++) Play.Do("wait 0.2");
        Assert.False(car.gameObject.activeSelf);
        Assert.Contains(car.gameObject, ai.availableVehicleList);
        Assert.True(car.transform.position.magnitude > 200);
    }

    [Fact]
    public void StopsForTheDrivenCar()
    {
        Play.Scene("city");
        Play.SitInCar();
        // The driven car gets half a second of throttle and then coasts for 13 seconds. The
        // traffic car with the lowest x honks once at it and halts between x -197 and -195.
        Play.Do("move Car -200 0 30", "axis Vertical 1", "wait 0.5", "axis Vertical 0", "wait 13");
        Assert.Equal(1, Play.Count("sound: Horn"));
        TrafficCar car = Object.FindObjectsOfType<TrafficCar>().OrderBy(c => c.transform.position.x).First();
        float x = car.transform.position.x;
        Play.Do("wait 1");
        Assert.InRange(x, -197, -195);
        Assert.Equal(x, car.transform.position.x);
    }

    [Fact]
    public void ClearSpaceAndDistance()
    {
        Play.Scene("city");
        // With humans limited to 20 units, standing at (-110, 0, 0) for 2 seconds brings none. The
        // car appears more than 100 units away, the default minimum seen in Entrance.
        Play.Get<CreateAI>("AISpawner").maxDistanceHuman = 20;
        Play.Do("move Player -110 0 0", "wait 2");
        Assert.DoesNotContain(Host.AllObjects(), g => g.CompareTag("Human") && g.activeInHierarchy);
        TrafficCar car = Object.FindObjectOfType<TrafficCar>();
        Assert.True((car.transform.position - Pos("Player")).magnitude > 100);

        Play.Scene("city");
        // With vehicles allowed only 10 to 30 units away, no traffic car appears in 6 seconds at
        // (-110, 0, 25).
        var ai = Play.Get<CreateAI>("AISpawner");
        (ai.minDistanceVehicle, ai.maxDistanceVehicle) = (10, 30);
        Play.Do("move Player -110 0 25", "wait 6");
        Assert.Null(Object.FindObjectOfType<TrafficCar>());
    }

    [Fact]
    public void Highlights()
    {
        Play.Scene("city");
        // Walking through (-50, 0, -15) to the entrance hides the walking hint and shows the
        // entrance one.
        Play.Do("move Player -50 0 -15", "move Player -50 0 -26");
        Assert.False(On("HelpWalk"));
        Assert.True(On("HelpEntrance"));
        Play.Use("EntranceStreet");
        Play.Do("wait 0.1");
        Assert.False(On("HelpEntrance"));
        Assert.True(On("HelpHome"));
        Play.Use("EntranceHome");
        Assert.False(On("HelpHome"));
        // Each of the three hints done saves 3 under Trigger21 to Trigger23, and after a reload
        // none of them shows again.
        Assert.Equal(new[] { 3, 3, 3 }, new[] { 21, 22, 23 }.Select(n => PlayerPrefs.GetInt("Trigger" + n)));
        Play.Do("load city", "wait 0.1");
        Assert.False(On("HelpWalk") || On("HelpEntrance") || On("HelpHome"));
    }

    [Fact]
    public void SceneHelpers()
    {
        Play.Scene("city");
        Assert.False(On("HiddenAtStart"));
        // The helper scripts set tag, layer, pose and start visibility from the scene;
        // HiddenAtStart can still be switched on by a click.
        Assert.Equal(("Interactive", 13), (Play.Obj("TaggedThing").tag, Play.Obj("TaggedThing").layer));
        Play.Do("wait 0.1", "click HiddenAtStart SetActive true", "wait 0.1");
        Assert.True(On("HiddenAtStart"));
        Assert.False(On("TestAdsPanel"));
        Assert.Equal(new Vector3(-50, 1, 60), Pos("PosedThing"));
        Assert.Equal(90, Play.Obj("PosedThing").transform.eulerAngles.y, 1);
        // The notice hides between 2.9 and 3.1 seconds after being shown. The second run checks
        // that showing it again starts the timer anew.
        for (int i = 0; i < 2; i++)
        {
            Play.Do("click ShortNotice SetActive true", "wait 2.9");
            Assert.True(On("ShortNotice"));
            Play.Do("wait 0.2");
            Assert.False(On("ShortNotice"));
        }
        Play.Do("click Switcher DisableEnable");
        Assert.True(On("SwitchOn"));
        Assert.False(On("SwitchOff"));
        // Visibility messages switch the script off when it becomes invisible and back on when it
        // becomes visible.
        var seen = Play.Get<EnablerDisabler1>("VisibleScript");
        seen.SendMessage("OnBecameInvisible");
        Assert.False(seen.enabled);
        seen.SendMessage("OnBecameVisible");
        Assert.True(seen.enabled);
        // Entering the yard, leaving it and entering again counts the analytics event only once.
        Play.Do("move Player -20 0 70", "move Player -20 0 80", "move Player -20 0 70");
        Assert.Equal(1, Play.Count("analytics: Enter Yard"));
        Play.Do("move Player 30 0 24");
        Assert.True(On("RoadBlock"));
        // The road block at (30, 0, 24) is gone after a second of driving.
        Play.SitInCar();
        Play.Do("axis Vertical 1", "wait 1", "axis Vertical 0");
        Assert.False(On("RoadBlock"));
        // R reloads the city, giving a second "scene: city" after Play.Scene's, and Escape loads
        // the ads scene.
        Play.Do("key R");
        Assert.Equal(2, Play.Count("scene: city"));
        Play.Do("key Escape");
        Assert.True(Play.Logged("scene: ads"));
    }

    [Fact]
    public void LookAndText()
    {
        // The UI culture is shared by the whole thread, so it is put back in finally for the tests
        // that follow even when an assertion fails. A Russian culture gives the Russian text;
        // German has no entry and gets the English one.
        CultureInfo culture = CultureInfo.CurrentUICulture;
        try
        {
            CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
            Play.Scene("city");
            Play.Do("wait 0.3");
            Assert.Equal("Привет", Play.Text("TranslateText"));
            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            Play.Scene("city");
            Play.Do("wait 0.3");
            Assert.Equal("Hello", Play.Text("TranslateText"));
        }
        finally { CultureInfo.CurrentUICulture = culture; }
        // These alpha samples, 0.45 at start, 0.95 after 0.4 seconds and 0.35 after 0.8, fix the
        // fade's timing.
        var sprite = Play.Get<SpriteRenderer>("FadeSprite");
        Assert.Equal(0.45f, sprite.color.a, 2);
        Play.Do("wait 0.4");
        Assert.Equal(0.95f, sprite.color.a, 2);
        Play.Do("wait 0.4");
        Assert.Equal(0.35f, sprite.color.a, 2);
        Text message = Play.Get<Text>("FloatingMessage");
        // The floating message starts at height 110 with alpha below zero, and it is destroyed by
        // the time the player has moved.
        Assert.Equal(110, message.transform.localPosition.y, 0);
        Assert.True(message.color.a < 0);
        Play.Do("move Player -30 0 -50");
        // Watcher turns to face the player's Look point, so its forward matches the direction to
        // it to within 0.001 of the dot product.
        Vector3 toPlayer = Pos("Look") - Pos("Watcher");
        Assert.True(Vector3.Dot(Play.Obj("Watcher").transform.forward, toPlayer.normalized) > 0.999f);
        Assert.Null(Play.Obj("FloatingMessage"));
        // The picker starts at (1, 0.5, 0), and moving the blue slider to 0.25 changes only the
        // blue channel within 0.1 seconds.
        Assert.Equal(new Color(1, 0.5f, 0), Play.Get<ColorPickerBySliders>("ColorPicker").color);
        Play.Get<Slider>("SliderB").value = 0.25f;
        Play.Do("wait 0.1");
        Assert.Equal(new Color(1, 0.5f, 0.25f), Play.Get<ColorPickerBySliders>("ColorPicker").color);
    }
}
