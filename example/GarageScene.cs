using UnityEngine;

public static class GarageScene
{
    public static void Build()
    {
    }
}
