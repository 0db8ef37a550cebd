using System;
using System.Globalization;
using System.IO;
using UnityEngine;

// The host's part: loads a scene as Unity would and plays it from typed commands, one a line.
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        Host.OnLog = Console.WriteLine;
        string saves = args.Length > 1 ? args[1] : null;
        if (saves != null && File.Exists(saves)) Load(saves);
        Commands.Run("load " + (args.Length > 0 ? args[0] : "city"));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line);
            try
            {
                Console.Write(Commands.Run(line));
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
        if (saves != null) File.WriteAllText(saves, Commands.Run("prefs"));
    }

    // PlayerPrefs as `prefs` prints them: "text", a whole number, or a number with a point.
    static void Load(string file)
    {
        foreach (string l in File.ReadAllLines(file))
        {
            int i = l.IndexOf(" = ");
            if (i < 0) continue;
            string key = l.Substring(0, i), v = l.Substring(i + 3);
            if (v.StartsWith("\"")) PlayerPrefs.SetString(key, v.Substring(1, v.Length - 2));
            else if (int.TryParse(v, out int n)) PlayerPrefs.SetInt(key, n);
            else PlayerPrefs.SetFloat(key, float.Parse(v, CultureInfo.InvariantCulture));
        }
    }
}
