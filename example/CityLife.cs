using UnityEngine;

public static class CityLife
{
    public static void Build(GameController2 gc)
    {
    }
}
