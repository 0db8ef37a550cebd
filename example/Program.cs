using System;
using UnityEngine;

// The host's part: loads a scene as Unity would and plays it from typed commands, one a line.
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        Host.OnLog = Console.WriteLine;
        Host.Load(args.Length > 0 ? args[0] : "city");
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
    }
}
