using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CityLifeTests
{
    static GameController2 Gc => Play.Get<GameController2>("MAIN");
    static bool On(string name) => Play.Obj(name).activeSelf;

    static void UseAt(string target, float x)
    {
        Play.Do($"move Player {x} 0 -8");
        Play.Use(target);
    }

    static void Reload()
    {
        Play.Do("load city", "wait 0.1");
    }

    [Fact]
    public void Hunger()
    {
        Play.Scene("city");
        Play.Do("wait 10");
        var fill = (RectTransform)Play.Obj("HealthFill").transform;
        Image image = fill.GetComponent<Image>();
        Assert.Equal(0.99f, fill.anchorMax.x, 3);
        Assert.Equal(Color.green, image.color);

        Health health = Gc.hunger;
        health.hunger = 40;
        Play.Do("wait 0.1");
        Assert.Equal(0.4f, fill.anchorMax.x, 2);
        Assert.Equal(Color.yellow, image.color);
        health.hunger = 0.05f;
        Play.Do("wait 1");
        Assert.Equal(0f, health.hunger);
        Assert.Equal(0f, fill.anchorMax.x);
        Assert.Equal(Color.red, image.color);
        Play.Do("wait 1");
        Assert.Equal(1, Play.Count("analytics: Hunger = 0"));
    }

    [Fact]
    public void HiddenMoney()
    {
        Play.Scene("city");
        Play.Do("wait 0.1");
        Assert.False(On("ExtraMoney"));
        UseAt("Money0", 6);
        Assert.Equal("100", Play.Text("Money"));
        Assert.False(On("Money0"));
        Assert.False(On("ExtraMoney"));

        Reload();
        Assert.Equal("100", Play.Text("Money"));
        Assert.False(On("Money0"));
        Assert.True(On("ExtraMoney"));

        UseAt("GarbageMoney", 10);
        Assert.Equal(150, PlayerPrefs.GetInt("Money"));
        Assert.True(On("GarbageMoney"));
        Assert.False(Play.Get<Renderer>("GarbageMoney").enabled);
        Assert.False(Gc.achives.bigFrame.gameObject.activeSelf);
        Play.Do("wait 1");
        Assert.False(On("GarbageMoney"));
        Assert.True(Gc.achives.bigFrame.gameObject.activeSelf);
        Assert.Equal("Garbage", Gc.achives.bigFrame.sprite.name);

        Reload();
        Assert.False(On("GarbageMoney"));
        Assert.True(On("Money2"));
    }

    [Fact]
    public void Quests()
    {
        Play.Scene("city");
        Play.Do("wait 0.1");
        Assert.True(On("Quest0Marker"));
        Assert.False(On("Quest0Done"));
        Assert.False(On("Quest1Marker"));
        Play.Do("move Player 42 0 32");
        Play.Use("Pan");
        UseAt("Quest0Box", 18);
        Assert.False(On("IconInHand"));
        Assert.Equal(ProductType.None, Gc.productTypeInHand);
        Assert.Equal("Untagged", Play.Obj("Quest0Box").tag);
        Assert.False(On("Quest0Marker"));
        Assert.True(On("Quest0Done"));
        Assert.StartsWith("1,0,", PlayerPrefs.GetString("questsStr"));

        Reload();
        Assert.False(On("Quest0Marker"));
        Assert.True(On("Quest0Done"));
        Assert.True(On("Quest1Marker") && On("Quest1Box"));
        Assert.False(On("Quest1Done"));
        UseAt("Quest1Box", 22);
        Assert.StartsWith("1,1,", PlayerPrefs.GetString("questsStr"));
        Reload();
        Assert.False(On("Quest1Marker") || On("Quest1Box"));
        Assert.True(On("Quest1Done"));
    }

    [Fact]
    public void AdsAndShop()
    {
        Play.Scene("city");
        UseAt("ATM", 2);
        Assert.True(On("DialogShowAds"));
        Play.Do("click MAIN ShowAdsReward");
        Assert.Equal("500", Play.Text("Money"));
        Play.Do("ads off", "click MAIN ShowAdsReward");
        Assert.Equal("500", Play.Text("Money"));
        Play.Do("ads on");

        Play.Do("move Player -50 0 -8", "move Player -50 0 30", "move Player -50 0 20");
        Assert.Equal(1, Play.Count("ad: video"));
        Play.Do("click DialogShop SetActive true", "click MAIN NoAds", "click MAIN AddMoney 5000", "wait 1.9");
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        Assert.Equal("500", Play.Text("Money"));
        Assert.True(On("DialogShop"));
        Play.Do("wait 0.1");
        Assert.False(On("DialogShop"));
        Play.Do("move Player -50 0 30");
        Assert.Equal(1, Play.Count("ad: video"));

        Play.Do("click DialogShop SetActive true", "click MAIN AddMoney 5000");
        Assert.Equal("5500", Play.Text("Money"));
        Assert.Equal(5500, PlayerPrefs.GetInt("Money"));
        Play.Do("wait 2");
        Assert.False(On("DialogShop"));
    }

    [Fact]
    public void DailyGift()
    {
        Play.Scene("city");
        Play.Do("wait 0.1");
        Assert.True(On("DailyGiftBox"));
        Assert.InRange((DateTime.Now - SecureValues.GetDateLate()).TotalMinutes, 0, 1);
        Assert.DoesNotContain(DateTime.Now.Year.ToString(), PlayerPrefs.GetString("LastPlayTime"));

        SecureValues.SetDateLate(DateTime.Now.AddHours(-23).ToString());
        string stored = PlayerPrefs.GetString("LastPlayTime");
        Reload();
        Assert.False(On("DailyGiftBox"));
        Assert.Equal(stored, PlayerPrefs.GetString("LastPlayTime"));

        SecureValues.SetDateLate(DateTime.Now.AddHours(-25).ToString());
        Reload();
        Assert.True(On("DailyGiftBox"));
        Assert.InRange((DateTime.Now - SecureValues.GetDateLate()).TotalMinutes, 0, 1);

        PlayerPrefs.SetString("LastPlayTime", "not a cipher");
        Reload();
        Assert.False(On("DailyGiftBox"));
        Assert.True(Play.Logged("analytics: dateLateDecrypt failed"));
        Assert.InRange((DateTime.Now - SecureValues.GetDateLate()).TotalMinutes, 0, 1);
        Assert.NotEqual("not a cipher", PlayerPrefs.GetString("LastPlayTime"));
    }

    [Fact]
    public void SmallThings()
    {
        Play.Scene("city");
        Transform rotor = Play.Obj("FanRotor").transform;
        UseAt("Fan", 26);
        Play.Do("wait 0.1");
        Assert.True(Play.Get<Rotatefan>("FanRotor").enabled);
        Assert.True(rotor.eulerAngles.z > 0);
        Play.Use("Fan");
        float z = rotor.eulerAngles.z;
        Play.Do("wait 0.1");
        Assert.False(Play.Get<Rotatefan>("FanRotor").enabled);
        Assert.Equal(z, rotor.eulerAngles.z, 3);
        Assert.True(Play.Logged("sound: FanClick"));

        Material mat = Play.Get<InteractiveLight>("Lamp").mat;
        UseAt("Lamp", 30);
        Assert.Equal(Color.white, mat.GetColor("_EmissionColor"));
        Play.Use("Lamp");
        Assert.Equal(Color.black, mat.GetColor("_EmissionColor"));

        Achives achives = Gc.achives;
        UseAt("ToiletRing", 34);
        Assert.True(Play.Logged("sound: Flush"));
        Play.Do("wait 2.9");
        Assert.False(achives.bigFrame.gameObject.activeSelf);
        Play.Do("wait 0.1");
        Assert.True(achives.bigFrame.gameObject.activeSelf);
        Assert.Equal("Toilet", achives.bigFrame.sprite.name);
        Assert.Null(achives.smallFrames[4].sprite);
        Play.Do("wait 2.1");
        Assert.False(achives.bigFrame.gameObject.activeSelf);
        Assert.Equal("Toilet", achives.smallFrames[4].sprite.name);
        Play.Do("wait 3", "click MAIN EnterVehicleMobile", "wait 3.1");
        Assert.False(achives.bigFrame.gameObject.activeSelf);
        Assert.Equal(1, Play.Count("analytics: Get Achive Toilet"));
    }
}
