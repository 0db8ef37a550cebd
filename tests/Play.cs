using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads one of the example's scenes afresh and plays it through the host's typed commands.
public static class Play
{
    public static void Scene(string name)
    {
        Scenes.Register();
        Host.Reset();
        Host.Load(name);
    }

    public static string Do(params string[] commands)
    {
        return string.Concat(commands.Select(Commands.Run));
    }

    public static string Use(string target)
    {
        return Do("face Look " + target, "click MAIN EnterVehicleMobile");
    }

    // The way into the car: the friend's car key, the car's door, the seat once the door is open.
    public static void SitInCar()
    {
        foreach (string spot in new[] { "Friend", "CarKey", "CarDoorL", "CarSeat" })
        {
            Vector3 p = Obj(spot).transform.position;
            Do(System.FormattableString.Invariant($"move Player {p.x} 0 {p.z - 2}"), "wait 1");
            Use(spot);
        }
    }

    public static GameObject Obj(string name)
    {
        return Host.FindAny(name);
    }

    public static T Get<T>(string name) where T : Component
    {
        return Host.FindAny(name).GetComponent<T>();
    }

    public static string Text(string name)
    {
        return Host.FindAny(name).GetComponent<Text>().text;
    }

    public static int Count(string line)
    {
        return Host.Lines.Count(l => l == line);
    }

    public static bool Logged(string line)
    {
        return Host.Lines.Contains(line);
    }
}
