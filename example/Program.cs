// Starts the game at MenuGato (or at the scene named as the first argument) and plays the typed
// commands, one a line, until the input ends or the game quits.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Game.Load(args.Length > 0 ? args[0] : "MenuGato");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Game.Run(line);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("bad command: " + line);
            }
        }
    }
}
