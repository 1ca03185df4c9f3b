// The start: does Unity's part for the game's scripts. Loads the boot scene, runs frames,
// prints what the screen would show, then reads the user's actions from standard input.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        var host = new Host(Environment.GetEnvironmentVariable("GAME_DATA"));
        Console.Write(host.Boot());
        string line;
        // Until the input ends or the game quits (Application.Quit).
        while (!UnityEngine.Application.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Console.Write(host.Do(line));
        }
        UnityEngine.Engine.ApplicationQuit();
        return 0;
    }
}
