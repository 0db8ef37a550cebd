using UnityEngine;

public static class CityShops
{
    public static void Build(GameController2 gc)
    {
    }
}
