// Replaces the PlayerPrefsX utility: int arrays kept in PlayerPrefs as comma-separated text.
using UnityEngine;

public static class PlayerPrefsX
{
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        string stored = PlayerPrefs.GetString(key, "");
        string[] parts = stored.Length == 0 ? new string[0] : stored.Split(',');
        int[] array = new int[Mathf.Max(parts.Length, defaultSize)];
        for (int i = 0; i < array.Length; i++)
        {
            array[i] = i < parts.Length ? int.Parse(parts[i]) : defaultValue;
        }
        return array;
    }

    public static void SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
    }
}
