using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the player afresh on the main menu, with its own save folder, and plays typed commands.
public abstract class Played {

    /// <summary>
    /// Resets every piece of static state the tests share. Because this state is shared, the tests
    /// cannot run in parallel.
    /// </summary>
    protected Played()
    {
        // Each test gets a fresh folder, so no save file carries over from one test to another.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "earth-tests", Guid.NewGuid().ToString());
        Application.hasQuit = false;
        Time.timeScale = 1;
        Cheat_Check.isCheating = false;
        Input.SetKeys(new KeyCode[0]);
        Input.SetMouseButton(false);
        // A fixed seed makes the spawns repeat from run to run.
        UnityEngine.Random.InitState(1);
        Program.Start();
    }

    // From the main menu through the story into the game.
    protected static string InGame() => Play("button Play", "keys Escape", "keys");

    /// <summary>
    /// First throws when no object has this name.
    /// </summary>
    protected static T Find<T>(string name) => Engine.objects.First(o => o.name == name).GetComponent<T>();

    // A copy of a prefab of the scene at x, y, as the game's own scripts make them.
    protected static T Spawn<T>(string prefab, float x, float y)
    {
        var made = (GameObject)UnityEngine.Object.Instantiate(Find<Transform>(prefab).gameObject);
        made.transform.position = new Vector3(x, y, 0);
        return made.GetComponent<T>();
    }

    // Turns the spawner off and removes its enemies, so that only a test's own come.
    protected static void Quiet()
    {
        Find<Transform>("Spawner").gameObject.SetActive(false);
        // Inactive objects are left alone, so Spawn can still copy them. ToList takes a copy
        // first, so nothing is destroyed while the list is being walked.
        foreach (GameObject enemy in Engine.objects.Where(o => o.activeSelf && o.CompareTag("Enemies")).ToList())
            UnityEngine.Object.Destroy(enemy);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected string SaveFile => Path.Combine(Application.persistentDataPath, "Highscore.hsc");

    // What the player printed for these commands.
    protected static string Play(params string[] commands)
    {
        TextWriter screen = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        // The console is always restored, even when a command throws.
        try
        {
            foreach (string command in commands) Program.Command(command);
        }
        finally { Console.SetOut(screen); }
        return output.ToString();
    }
}
