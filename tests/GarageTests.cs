/*
 * Drives the garage scene through Play's typed commands and checks what the player sees and what
 * lands in PlayerPrefs: browsing the three cars, buying, selecting, free coins, tuning and
 * leaving. Open loads the scene, seeds saved keys and waits a tick. Tap clicks named handlers one
 * at a time with a short wait after each. The small readers report whether an object is active,
 * its shared material, or its world height.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The garage's jobs and the rules they rest on, played in the example's garage scene.
public class GarageTests
{
    /// <summary>
    /// Saved keys are written after the scene loads and before the first wait. A second Open in the
    /// same test starts without the keys the first run saved, which ExitSavesEscDoesNot relies on.
    /// </summary>
    static void Open(int money = 0, params (string key, int value)[] saved)
    {
        Play.Scene("garage");
        PlayerPrefs.SetInt("Money", money);
        foreach (var s in saved) PlayerPrefs.SetInt(s.key, s.value);
        Play.Do("wait 0.1");
    }

    static void Tap(params string[] clicks)
    {
        foreach (string c in clicks) Play.Do("click " + c, "wait 0.1");
    }

    static bool On(string name) { return Play.Obj(name).activeInHierarchy; }

    static Material Mat(string name) { return Play.Get<Renderer>(name).sharedMaterial; }

    static float Y(string name) { return Play.Obj(name).transform.position.y; }

    [Fact]
    public void BrowseWrapsBothWays()
    {
        Open();
        // Car0 is the owned, selected car at start, so it shows the selected label with no lock,
        // buy or select button.
        Assert.True(On("Car0") && On("SelectLbl") && !On("SelectBtn") && !On("LockIcon") && !On("BuyBtn"));
        // Going back from the first car wraps to Car2, the last of the three.
        Tap("MAIN OnBtnPrev");
        Assert.True(On("Car2") && !On("Car0"));
        Assert.Equal("price : 12000", Play.Text("PriceLbl"));
        Assert.True(On("PriceLbl") && On("BuyBtn") && On("LockIcon") && !On("SelectBtn") && !On("SelectLbl"));
        Tap("MAIN OnBtnNext");
        Assert.True(On("Car0") && !On("Car2"));
        Tap("MAIN OnBtnNext");
        Assert.Equal("price : 5000", Play.Text("PriceLbl"));
        Assert.DoesNotContain(Host.Lines, l => l.StartsWith("error"));
    }

    [Fact]
    public void BuyCar()
    {
        Open(6000);
        // Car1 costs 5000, so 6000 leaves 1000 after the purchase is confirmed in the dialog.
        Tap("MAIN OnBtnNext", "MAIN OnBtnBuy");
        Assert.True(On("DialogBuying"));
        Tap("MAIN PlayerBuyCar", "DialogBuying SetActive");
        Assert.Equal("1000", Play.Text("Money"));
        Assert.True(On("SelectBtn") && !On("LockIcon") && !On("BuyBtn"));
        // The reload shows that the purchase and the money both persist.
        Play.Do("load garage", "wait 0.1");
        Tap("MAIN OnBtnNext");
        Assert.True(On("Car1") && On("SelectBtn") && !On("LockIcon"));
        Assert.Equal("1000", Play.Text("Money"));
        // Car2 costs 12000, which is more than 1000, so only the no-money dialog opens and the car
        // stays locked.
        Tap("MAIN OnBtnNext", "MAIN OnBtnBuy");
        Assert.True(On("DialogNoMoney") && !On("DialogBuying") && On("LockIcon"));
    }

    [Fact]
    public void SelectIsWhereTheGarageOpens()
    {
        // A saved Car1Open of 1 counts as owned without buying.
        Open(0, ("Car1Open", 1));
        Tap("MAIN OnBtnNext", "MAIN OnBtnSelect");
        Assert.True(On("SelectLbl") && !On("SelectBtn"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedCarIndex"));
        Play.Do("load garage", "wait 0.1");
        Assert.True(On("Car1") && !On("Car0") && On("SelectLbl"));
        Tap("MAIN OnBtnPrev");
        Assert.True(On("Car0") && On("SelectBtn") && !On("SelectLbl"));
        // In the race scene, SelectedCarIndex 1 shows the object named Car2. Holding throttle for
        // a second must move it past z 5.
        Play.Do("load race", "click MAIN OnBtnSelectControl 0", "axis Vertical 1", "wait 1");
        Assert.True(On("Car2") && !On("Car1"));
        Assert.True(Play.Obj("Car2").transform.position.z > 5);
    }

    [Fact]
    public void FreeCoins()
    {
        Open(50);
        Tap("MAIN OnBtnFreeCoins");
        Assert.True(On("DialogFreeCoins"));
        // The rewarded video adds 1000: 50 becomes 1050, both on screen and in the saved Money.
        Tap("MAIN OnBtnShowRewardedVideo");
        Assert.True(Play.Logged("ad: rewardedVideo"));
        Assert.Equal("1050", Play.Text("Money"));
        Assert.Equal(1050, PlayerPrefs.GetInt("Money"));
    }

    [Fact]
    public void ExitSavesEscDoesNot()
    {
        Open();
        Tap("Tuning OnBtnCategory 0", "Tuning OnBtnPart 0", "MAIN OnBtnExit");
        Assert.True(Play.Logged("scene: menu2"));
        // InstalledParts0 holds one digit per category, each the part index plus one, and 0 for
        // none. Part 0 of category 0 gives "10000000".
        Assert.Equal("10000000", PlayerPrefs.GetString("InstalledParts0"));
        Open();
        Tap("Tuning OnBtnCategory 0", "Tuning OnBtnPart 0");
        // Escape also returns to menu2 but writes no parts.
        Play.Do("key Escape");
        Assert.True(Play.Logged("scene: menu2"));
        Assert.False(PlayerPrefs.HasKey("InstalledParts0"));
    }

    /// <summary>
    /// Checks Car0 fully tuned against stock: the second spoiler replaces the default, the vinyl
    /// texture and chrome rims appear, and the body drops from 0.5 to 0.4. The front wheel stays at
    /// 0.3 either way.
    /// </summary>
    static void Tuned(bool on)
    {
        Assert.True(On("Car0Spoiler2") == on && On("Car0Spoiler") != on && !On("Car0Spoiler1"));
        Assert.Equal(on ? "Flames" : null, Mat("Car0Vinyl").mainTexture?.name);
        Assert.Equal(on ? "Chrome" : "Car0Rims", Mat("Car0Rims").name);
        Assert.Equal(on ? 0.4f : 0.5f, Y("Car0"), 3);
        Assert.Equal(0.3f, Y("Car0WheelF"), 3);
    }

    [Fact]
    public void TuningShowsSavesAndComesBack()
    {
        Open();
        Tap("Tuning OnBtnCategory 0", "Tuning OnBtnPart 1", "Tuning OnBtnCategory 1", "Tuning OnBtnPart 0",
            "Tuning OnBtnCategory 2", "Tuning OnBtnPart 0", "Tuning OnBtnCategory 3", "Tuning OnBtnPart 0", "Tuning OnBtnColor 2");
        Tuned(true);
        Assert.Equal(Color.green, Mat("Car0Body").color);
        Tap("MAIN OnBtnExit");
        // Parts 1,0,0,0 in categories 0 to 3 are stored as 2,1,1,1, then four unused zeros. Colour
        // button 2 is saved as index 2.
        Assert.Equal("21110000", PlayerPrefs.GetString("InstalledParts0"));
        Assert.Equal(2, PlayerPrefs.GetInt("CarColor0"));
        Play.Do("load garage", "wait 0.1");
        Tuned(true);
        Assert.Equal(Color.green, Mat("Car0Body").color);
        // Part -1 removes the part in each category, bringing back every stock value.
        Tap("Tuning OnBtnCategory 0", "Tuning OnBtnPart -1", "Tuning OnBtnCategory 1", "Tuning OnBtnPart -1",
            "Tuning OnBtnCategory 2", "Tuning OnBtnPart -1", "Tuning OnBtnCategory 3", "Tuning OnBtnPart -1");
        Tuned(false);
    }

    [Fact]
    public void Rules_WhatStaysUnlocked()
    {
        // A saved 0 leaves Car0 unlocked as the selected car, while Car1 stays locked.
        Open(0, ("Car0Open", 0), ("Car1Open", 0));
        Assert.True(On("SelectLbl") && !On("LockIcon"));
        Tap("MAIN OnBtnNext");
        Assert.True(On("LockIcon") && On("BuyBtn"));
    }

    [Fact]
    public void Rules_UntunedCarKeepsItsPartsAndSavesItsColour()
    {
        Open();
        Assert.True(On("Car0Spoiler") && !On("Car0Spoiler2"));
        Assert.Equal(0.5f, Y("Car0"), 3);
        Assert.False(PlayerPrefs.HasKey("CarColor0"));
        // With no saved colour, the index of the colour on show is what exit must save.
        int shown = System.Array.IndexOf(Play.Get<CarParts>("Car0").carColors, Mat("Car0Body").color);
        Tap("MAIN OnBtnExit");
        Assert.Equal("00000000", PlayerPrefs.GetString("InstalledParts0"));
        Assert.Equal(shown, PlayerPrefs.GetInt("CarColor0"));
    }
}
