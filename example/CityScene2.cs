using UnityEngine;

// The city scene's second part: the gopnik quest, the lift, the entrance, traffic, highlights, helpers and looks.
public static class CityScene2
{
    public static void Build(GameController2 gc)
    {
    }
}
