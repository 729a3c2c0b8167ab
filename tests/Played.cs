using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the player afresh on the main menu, with its own save folder, and plays typed commands.
public abstract class Played {

    protected Played()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "earth-tests", Guid.NewGuid().ToString());
        Application.hasQuit = false;
        Time.timeScale = 1;
        Cheat_Check.isCheating = false;
        Input.SetKeys(new KeyCode[0]);
        Input.SetMouseButton(false);
        UnityEngine.Random.InitState(1);
        Program.Start();
    }

    protected string SaveFile => Path.Combine(Application.persistentDataPath, "Highscore.hsc");

    // What the player printed for these commands.
    protected static string Play(params string[] commands)
    {
        TextWriter screen = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands) Program.Command(command);
        }
        finally { Console.SetOut(screen); }
        return output.ToString();
    }
}
