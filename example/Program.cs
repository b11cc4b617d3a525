using System;
using UnityEngine;

/// <summary>
/// Starts the game in MainMenu, then runs the commands read from standard input, one a line, until
/// the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Host.Execute(line);
        }
    }
}
