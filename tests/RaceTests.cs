/*
 * Plays the race and freeride scenes and checks the rules a run obeys. These cover control choice,
 * the timer, checkpoint rewards and level order, pause and restart, and getting out of and back
 * into the car. They also cover refuelling, repair, police, ads, the daily bonus, lights, music,
 * the HUD and driving aids. Most tests call Race or RaceInCar2 first, drive the scene with Play.Do
 * commands, then read back texts, active objects, component fields and PlayerPrefs. When the setup
 * helpers write saved keys, they load the race again afterwards so the new load starts with them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests
{
    static bool On(string name) { return Play.Obj(name).activeInHierarchy; }
    /// <summary>
    /// The car counts as driven while its controller component is enabled.
    /// </summary>
    static bool Driving() { return Play.Get<RCC_CarControllerV3>("Car1").enabled; }
    static string Lamp(string name) { return Play.Get<Renderer>(name).sharedMaterial.name; }

    /// <summary>
    /// Takes prefs as key, value pairs. It reloads only when some were given, so a plain Race()
    /// keeps the first load.
    /// </summary>
    static void Race(params string[] prefs)
    {
        Play.Scene("race");
        for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetString(prefs[i], prefs[i + 1]);
        if (prefs.Length > 0) Play.Do("load race");
    }

    /// <summary>
    /// SelectedCarIndex 1 puts the player in the object named Car2.
    /// </summary>
    static void RaceInCar2()
    {
        Play.Scene("race");
        PlayerPrefs.SetInt("SelectedCarIndex", 1);
        Play.Do("load race");
    }

    [Fact]
    public void Start()
    {
        Race();
        // Control choice 1 shows Control2, the choice index plus one, and hides the picker.
        Play.Do("click MAIN OnBtnSelectControl 1");
        Assert.False(On("SelectControl"));
        Assert.True(On("Control2"));
        Assert.False(On("Control1") || On("Control3"));
        Assert.Equal("GO", Play.Text("MessagesGUI/ExpandingMessage(Clone)"));
        Play.Do("wait 1");
        // The clock starts at 1:00 and counts down, so one second gives 0:59.
        Assert.Equal("0:59", Play.Text("Time"));

        Play.Scene("freeride");
        // Freeride has no clock or messages, even after more than a minute.
        Play.Do("click MAIN OnBtnSelectControl 0", "wait 61");
        Assert.True(On("Control1") && On("HudFreeRide"));
        Assert.False(On("Time") || On("Message"));
        Assert.Null(Play.Obj("ExpandingMessage(Clone)"));
    }

    [Fact]
    public void Checkpoints()
    {
        Race();
        Play.Do("click MAIN OnBtnSelectControl 0", "move Car1 0 0 20");
        // Only the next checkpoint is active: passing Cp1 hides it and shows Cp2.
        Assert.False(On("Level1Cp1"));
        Assert.True(On("Level1Cp2"));
        Assert.False(On("Level1Cp3"));
        Assert.Equal("200", Play.Text("Money"));
        Assert.Equal("1", Play.Text("CpCounter"));
        Assert.Equal("+200", Play.Text("MessagesGUI/FloatingMessage(Clone)"));
        // The clock goes from 1:00 to 1:15, so the checkpoint added time.
        Assert.Equal("1:15", Play.Text("Time"));
        Play.Do("move Car1 0 0 40", "move Car1 0 0 60");
        Assert.Equal("3", Play.Text("CpCounter"));
        Assert.Equal("YOU WIN", Play.Text("Message"));
        // The first three reward steps sum to 1400 (200+400+800), so winning brings 200 more, for
        // 1600.
        Assert.Equal("1600", Play.Text("Money"));
        Assert.Equal(1, PlayerPrefs.GetInt("raceComplete"));
        // Winning level 1 saves CurrentLevel 1, so the next load starts at Level2.
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.InRange(PlayerPrefs.GetFloat("raceTime"), 85f, 90f);
        Play.Do("wait 2");
        Assert.True(On("GameOver"));
        // After a win, the game-over screen has no restart button.
        Assert.False(On("RestartBtn"));
    }

    [Fact]
    public void SavedLevelAndWrap()
    {
        Race();
        PlayerPrefs.SetInt("CurrentLevel", 1);
        Play.Do("load race", "click MAIN OnBtnSelectControl 0", "wait 0.1");
        Assert.False(On("Level1"));
        Assert.True(On("Level2Cp1"));
        // Level2's checkpoints lie along x = -15.
        Play.Do("move Car1 -15 0 20", "move Car1 -15 0 40", "move Car1 -15 0 60");
        Assert.Equal("YOU WIN", Play.Text("Message"));
        // Winning the last level wraps CurrentLevel back to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentLevel"));
    }

    [Fact]
    public void RewardSteps()
    {
        Race();
        // A checkpoint before a control is chosen pays nothing.
        Play.Do("click MAIN CheckpointTriggered 1");
        Assert.Equal("0", Play.Text("Money"));
        Play.Do("click MAIN OnBtnSelectControl 0");
        // Rewards grow per checkpoint and stop at 2500. For example, the fourth checkpoint makes
        // the total 1400+925 = 2325.
        int[] steps = { 200, 400, 800, 925, 1050, 1175, 1300, 1550, 1800, 2050, 2300, 2500, 2500 };
        int total = 0;
        foreach (int step in steps)
        {
            Play.Do("click MAIN CheckpointTriggered 1");
            total += step;
            Assert.Equal(total.ToString(), Play.Text("Money"));
        }
    }

    [Fact]
    public void TimeOut()
    {
        Race();
        // Just past 60 seconds, the clock reads 0:00 and the race is lost.
        Play.Do("click MAIN OnBtnSelectControl 0", "wait 60.2");
        Assert.Equal("0:00", Play.Text("Time"));
        Assert.Equal("YOU LOSE", Play.Text("Message"));
        Assert.False(On("GameOver"));
        Play.Do("wait 2");
        // The game-over screen follows the message by about two seconds and, after a loss, offers
        // restart.
        Assert.True(On("GameOver"));
        Assert.True(On("RestartBtn"));

        // Checkpoints after a loss pay nothing and save no progress.
        Play.Do("move Car1 0 0 20", "move Car1 0 0 40", "move Car1 0 0 60");
        Assert.Equal("0", Play.Text("Money"));
        Assert.Equal("YOU LOSE", Play.Text("Message"));
        Assert.False(PlayerPrefs.HasKey("CurrentLevel") || PlayerPrefs.HasKey("raceComplete"));
    }

    [Fact]
    public void PauseRestartMenu()
    {
        Race();
        Play.Do("click MAIN OnBtnSelectControl 0", "key Escape");
        Assert.True(On("Pause"));
        Assert.False(On("HUD") || On("Controls") || On("Control1") || On("MessagesGUI"));
        // Pause stops game time and audio, so the clock stays at 1:00 through five seconds.
        Assert.True(Time.timeScale < 1e-6f && AudioListener.pause);
        Play.Do("wait 5");
        Assert.Equal("1:00", Play.Text("Time"));
        Play.Do("key Escape");
        Assert.False(On("Pause"));
        Assert.True(On("HUD") && On("Control1"));
        Assert.True(Time.timeScale == 1 && !AudioListener.pause);

        Play.Do("click MAIN OnBtnRestart");
        // Restart goes through the loading scene, naming the level to load in playerLevel.
        Assert.True(Play.Logged("scene: loading"));
        Assert.Equal("race", PlayerPrefs.GetString("playerLevel"));
        Play.Do("load race", "click MAIN OnBtnMenu");
        Assert.True(Play.Logged("scene: menu"));
    }

    [Fact]
    public void OnFootAndBack()
    {
        Race();
        Gasoline fuel = Play.Get<Gasoline>("Gasoline");
        // Q leaves the car, putting the player at (-2, 0, 10) with the player camera on and car
        // controls off.
        Play.Do("click MAIN OnBtnSelectControl 0", "axis Vertical 1", "wait 0.5", "axis Vertical 0", "key Q");
        Assert.True((Play.Obj("Player").transform.position - new Vector3(-2, 0, 10)).magnitude < 1e-3f);
        Assert.True(On("PlayerCamera"));
        Assert.False(On("DriverCamera") || On("DriverFrontPos") || On("Control1") || On("Transmission") || Driving());
        float left = fuel.gasoline;
        // E at six units away does not re-enter, and the parked car burns no fuel.
        Play.Do("move Player -2 0 16", "key E");
        Assert.True(On("Player"));
        Assert.Equal(left, fuel.gasoline);

        GasStation station = Play.Get<GasStation>("GasStation");
        // This stands in for the fuel pistol left in the car. Getting in must put it back in its
        // holder.
        station.pistolInCar = true;
        station.pistol.transform.SetParent(Play.Obj("Car1").transform);
        Play.Do("move Player -2 0 10", "key E");
        Assert.False(On("Player") || On("PlayerCamera"));
        Assert.True(On("DriverCamera") && On("Control1") && On("Transmission") && Driving());
        Play.Do("wait 1");
        Assert.True(fuel.gasoline < left);
        Assert.False(station.pistolInCar);
        Assert.Equal(station.pistolHolder, station.pistol.transform.parent);

        // The EnterExitCar button gets out as well as Q does.
        Play.Do("click MAIN EnterExitCar");
        Assert.True(On("Player"));
    }

    [Fact]
    public void CarServiceAndRepair()
    {
        RaceInCar2();
        // The rewarded video gives 500. Driving to x 30 opens the market place, whose buy button
        // shows the repair sprite.
        Play.Do("click MAIN OnBtnSelectControl 0", "click MAIN ShowRewardedVideo", "move Car2 30 0 0");
        Assert.True(On("MarketPlace") && On("BtnBuy"));
        Assert.Equal("Repair", Play.Get<Image>("BtnBuy").sprite.name);
        Play.Do("key Q");
        Assert.True(On("CarServiceGui"));
        Assert.True(Play.Get<Animator>("Serviceman").GetBool("StartAngry"));
        Play.Do("key B");
        // Repair costs 400, from 500 to 100.
        Assert.Equal("100", Play.Text("Money"));
        Play.Do("wait 0.24");
        // The car is lifted above 0.25 within 0.24 seconds and is back on the ground by 0.74.
        Assert.True(Play.Obj("Car2").transform.position.y > 0.25f);
        Play.Do("wait 0.5");
        Assert.Equal(0f, Play.Obj("Car2").transform.position.y);
        Assert.DoesNotContain(Host.Lines, l => l.StartsWith("error"));
        // Walking away closes the service screen and calms the serviceman.
        Play.Do("move Player 28 0 -5");
        Assert.False(On("CarServiceGui"));
        Assert.False(Play.Get<Animator>("Serviceman").GetBool("StartAngry"));
    }

    [Fact]
    public void NoMoney()
    {
        Race();
        // With no money, B neither charges nor lifts the car and shows NO MONEY for under five
        // seconds.
        Play.Do("click MAIN OnBtnSelectControl 0", "move Car1 30 0 0", "key B", "wait 0.24");
        Assert.Equal("0", Play.Text("Money"));
        Assert.Equal(0f, Play.Obj("Car1").transform.position.y);
        Assert.True(On("Message"));
        Assert.Equal("NO MONEY", Play.Text("Message"));
        Play.Do("wait 5");
        Assert.False(On("Message"));
        Play.Do("move Car1 30 0 -10");
        Assert.False(On("MarketPlace") || On("BtnBuy"));
    }

    [Fact]
    public void Police()
    {
        Race();
        // A police stop takes control away, and getting out and back in does not restore it.
        Play.Do("click MAIN OnBtnSelectControl 0", "click MAIN ShowRewardedVideo", "click MAIN PoliceStopedCar");
        Assert.False(Driving());
        Play.Do("key Q", "key E");
        Assert.False(Driving());
        // Paying 300 from 500 leaves 200 and gives control back.
        Play.Do("click MAIN PoliceTakedMoney 300");
        Assert.Equal("200", Play.Text("Money"));
        Assert.True(Driving());

        // Paying 300 with only 200 leaves 0, never negative. Control stays off until the player
        // gets back in.
        Play.Do("click MAIN PoliceStopedCar", "key Q", "click MAIN PoliceTakedMoney 300");
        Assert.Equal("0", Play.Text("Money"));
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
        Assert.False(Driving());
        Play.Do("key E");
        Assert.True(Driving());
    }

    [Fact]
    public void ResetAndCamera()
    {
        Race();
        Transform car = Play.Obj("Car1").transform;
        // The car is turned to yaw 90 and rolled 120 degrees so the reset has to right it.
        car.rotation = Quaternion.Euler(0, 90, 120);
        Play.Do("click MAIN ResetCar");
        // Reset puts the car at (1, 1, 1), upright and facing +x, keeping the yaw and dropping the
        // roll.
        Assert.Equal(Vector3.one, car.position);
        Assert.True((car.up - Vector3.up).magnitude < 1e-3f);
        Assert.True((car.forward - Vector3.right).magnitude < 1e-3f);
        Play.Do("click MAIN ChangeCamera");
        Assert.True(On("CamFar"));
        Assert.False(On("CamNear"));
    }

    [Fact]
    public void VideoForMoney()
    {
        Race();
        Play.Do("click MAIN ShowRewardedVideo");
        Assert.True(Play.Logged("ad: rewardedVideo"));
        Assert.Equal("500", Play.Text("Money"));

        // With ads off, the no-connection dialog shows. With the network back, the no-video dialog
        // shows instead, and neither dialog pays.
        Play.Do("ads off", "click MAIN ShowRewardedVideo");
        Assert.True(On("NoConnectionDialog"));
        Assert.False(On("NoVideoDialog"));
        Play.Do("network on", "click NoConnectionDialog SetActive", "click MAIN ShowRewardedVideo");
        Assert.True(On("NoVideoDialog"));
        Assert.False(On("NoConnectionDialog"));
        Assert.Equal("500", Play.Text("Money"));
    }

    [Fact]
    public void ServiceTv()
    {
        Race();
        // Touching the service TV from (28, 0, -3) gives nothing. From (28, 0, 0) it plays an ad
        // worth 500.
        Play.Do("click MAIN OnBtnSelectControl 0", "move Car1 30 0 0", "key Q", "move Player 28 0 -3", "touch 0 0");
        Assert.Equal("0", Play.Text("Money"));
        Play.Do("move Player 28 0 0", "touch 0 0");
        Assert.True(Play.Logged("ad: rewardedVideo"));
        Assert.Equal("500", Play.Text("Money"));
    }

    [Fact]
    public void DailyBonus()
    {
        Race();
        Play.Do("wait 1.1");
        Assert.True(On("DailyBonusDialog"));
        Assert.True(PlayerPrefs.HasKey("LastPlayTime"));
        Transform btn = Play.Obj("DailyBonusBtn").transform;
        // The gift button is animated in scale until the gift is taken.
        Assert.NotEqual(Vector3.one, btn.localScale);
        Play.Do("click DailyBonus OnBtnGift");
        Assert.Equal("MoneyPic", Play.Get<Image>("DailyBonusBtn").sprite.name);
        Assert.True(On("DailyBonusAmount"));
        Assert.Equal("1000", Play.Text("DailyBonusAmount"));
        // The 1000 is paid between 1.8 and 2.0 seconds after the tap, and the dialog then closes.
        Play.Do("wait 1.8");
        Assert.Equal("0", Play.Text("Money"));
        Play.Do("wait 0.2");
        Assert.Equal("1000", Play.Text("Money"));
        Assert.False(On("DailyBonusDialog"));
        Assert.Equal(Vector3.one, btn.localScale);
        // A second tap on the gift pays nothing.
        Play.Do("click DailyBonus OnBtnGift", "wait 2");
        Assert.Equal("1000", Play.Text("Money"));
    }

    [Fact]
    public void TwentyFourHours()
    {
        Race();
        PlayerPrefs.SetInt("Money", 100);
        // This reload follows a first load, so there is no bonus dialog.
        Play.Do("load race", "wait 1.1");
        Assert.False(On("DailyBonusDialog"));
        Assert.True(PlayerPrefs.HasKey("LastPlayTime"));

        string before = DateTime.Now.AddHours(-23).ToString();
        // Less than 24 hours since LastPlayTime gives no dialog and leaves the stored time
        // unchanged.
        Race("LastPlayTime", before);
        Play.Do("wait 1.1");
        Assert.False(On("DailyBonusDialog"));
        Assert.Equal(before, PlayerPrefs.GetString("LastPlayTime"));

        // More than 24 hours gives the dialog and rewrites LastPlayTime to now.
        Race("LastPlayTime", DateTime.Now.AddHours(-25).ToString());
        Play.Do("wait 1.1");
        Assert.True(On("DailyBonusDialog"));
        Assert.InRange((DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("LastPlayTime"))).TotalMinutes, 0, 1);
    }

    [Fact]
    public void CarLights()
    {
        RaceInCar2();
        // The left blinker is dark at 0.2 seconds and lit at 0.6. The button is dimmed to alpha
        // 0.4 while the lamp is off and green while it is lit.
        Play.Do("wait 0.1", "click Lights OnLeftLight", "wait 0.2");
        Assert.Equal("LightOff", Lamp("LampBL"));
        Assert.Equal(0.4f, Play.Get<Image>("BtnLeft").color.a);
        Play.Do("wait 0.4");
        Assert.Equal("LightOnTurn", Lamp("LampBL"));
        Assert.Equal("LightOnTurn", Lamp("LampFL"));
        Assert.Equal("LightOff", Lamp("LampBR"));
        Assert.Equal(Color.green, Play.Get<Image>("BtnLeft").color);

        Play.Do("click Lights EmergencyLight", "wait 0.6");
        Assert.Equal("LightOnTurn", Lamp("LampBL"));
        Assert.Equal("LightOnTurn", Lamp("LampBR"));
        Assert.Equal(Color.red, Play.Get<Image>("BtnHazard").color);
        // Right while hazards are on switches to the right blinker only, and pressing right again
        // turns it off.
        Play.Do("click Lights OnRightLight", "wait 0.6");
        Assert.Equal("LightOff", Lamp("LampBL"));
        Assert.Equal("LightOnTurn", Lamp("LampBR"));
        Assert.Equal(0.4f, Play.Get<Image>("BtnHazard").color.a);
        Play.Do("click Lights OnRightLight", "wait 0.6");
        Assert.Equal("LightOff", Lamp("LampBR"));

        // The front light turns on both spots and a yellow button. Stop and rear lamps follow
        // their flags, and the horn logs its sound.
        Play.Do("click Lights FrontLight", "click Lights StopMove true", "click Lights RearMove true", "click Lights Horn");
        Assert.True(On("Spot1") && On("Spot2"));
        Assert.Equal("LightOn", Lamp("FrontLamp"));
        Assert.Equal(Color.yellow, Play.Get<Image>("BtnFront").color);
        Assert.Equal("LightOn", Lamp("StopLamp"));
        Assert.Equal("LightOn", Lamp("RearLamp"));
        Assert.True(Play.Logged("sound: Horn"));
        Play.Do("click Lights FrontLight");
        Assert.False(On("Spot1"));
    }

    [Fact]
    public void LightsSecondKind()
    {
        RaceInCar2();
        Play.Do("wait 0.1");
        // Car2's own lights start with the headlights on.
        Assert.True(On("HeadL") && On("HeadR"));
        Assert.Equal(Color.yellow, Play.Get<Image>("BtnFront2").color);
        Play.Do("click Car2 FrontLight", "click Car2 OnLeftLight", "wait 0.2");
        Assert.False(On("HeadL"));
        Assert.True(On("BlinkFL") && On("BlinkBL"));
        Assert.False(On("BlinkFR"));
        Play.Do("wait 0.4");
        Assert.False(On("BlinkFL"));
        Play.Do("click Interactive EmergencLightOn", "wait 0.2");
        Assert.True(On("BlinkFL") && On("BlinkFR"));
        Play.Do("click Car2 OnRightLight", "wait 0.2");
        Assert.False(On("BlinkFL"));
        Assert.True(On("BlinkFR"));
        // Left after right moves the blink to the left side.
        Play.Do("click Car2 OnLeftLight", "wait 0.2");
        Assert.True(On("BlinkFL"));
        Assert.False(On("BlinkFR"));
        Play.Do("click Interactive EmergencLightOn", "wait 0.2");
        Assert.True(On("BlinkFL") && On("BlinkFR"));
        // Two taps on left end the blinking.
        Play.Do("click Car2 OnLeftLight", "click Car2 OnLeftLight", "wait 1.2");
        Assert.False(On("BlinkFL") || On("BlinkFR"));
    }

    [Fact]
    public void Music()
    {
        Race();
        AudioSource music = Play.Get<AudioSource>("MP3Player");
        // Music starts about five seconds after the control is chosen.
        Play.Do("click MAIN OnBtnSelectControl 0", "wait 4.9");
        Assert.False(music.isPlaying);
        Play.Do("wait 0.2");
        Assert.True(Play.Logged("sound: Music") && music.isPlaying);
        Play.Do("key Q");
        // Volume is 0.3 on foot and 0.6 in the car.
        Assert.Equal(0.3f, music.volume);
        Play.Do("key E");
        Assert.Equal(0.6f, music.volume);
    }

    [Fact]
    public void Help()
    {
        Race();
        Assert.True(On("Help"));
        // Help is shown on the first load only.
        Play.Do("load race");
        Assert.False(On("Help"));
    }

    [Fact]
    public void Hud()
    {
        Race();
        Play.Do("wait 0.1");
        Assert.Equal("0", Play.Text("Money"));
        Assert.Equal("1:00", Play.Text("Time"));
        Assert.Equal("0", Play.Text("CpCounter"));
        Play.Do("click MAIN ShowFloatingMessage +5", "wait 0.5");
        // A floating message rises above 40 within half a second and is destroyed before 2.1
        // seconds.
        Assert.True(Play.Obj("FloatingMessage(Clone)").transform.localPosition.y > 40);
        Play.Do("wait 1.6");
        Assert.Null(Play.Obj("FloatingMessage(Clone)"));
        Play.Do("click MAIN PlayerReward BONUS");
        Assert.Equal("BONUS", Play.Text("Message"));
        // A reward message stays past 2.4 seconds and is gone by 2.6.
        Play.Do("wait 2.4");
        Assert.True(On("Message"));
        Play.Do("wait 0.2");
        Assert.False(On("Message"));
        Play.Do("click MAIN GameOver");
        Assert.True(On("GameOver"));
        Assert.Equal("YOU LOSE", Play.Text("Message"));
    }

    [Fact]
    public void DrivingAids()
    {
        Race();
        // The three driving-aid toggles follow the config toggle's value.
        Play.Do("set ToggleConfig false", "click MAIN OnToggleConfig");
        Assert.False(On("ToggleAbs") || On("ToggleTc") || On("ToggleEsp"));
        Play.Do("set ToggleConfig true", "click MAIN OnToggleConfig");
        Assert.True(On("ToggleAbs") && On("ToggleTc") && On("ToggleEsp"));
    }
}
