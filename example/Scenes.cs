using UnityEngine;

// The scenes the host can load, as Unity would load them from their files; the list order is the build index.
public static class Scenes
{
    public static void Register()
    {
        if (Host.Scenes.Count > 0) return;
        Host.Scenes.Add(("city", CityScene.Build));
        Host.Scenes.Add(("race", () => RaceScene.Build(false)));
        Host.Scenes.Add(("freeride", () => RaceScene.Build(true)));
        Host.Scenes.Add(("garage", GarageScene.Build));
    }
}
