/*
 * Runs the game from standard input. It first sets the invariant culture, registers the scenes and
 * loads the main menu. Then it reads one command per line and turns it into mouse position and
 * button, held keys, a button click or text in an input field. Each command advances frames of a
 * sixtieth of a second. The loop stops at end of input, at quit, or once Application.hasQuit is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The Unity player's part: loads the scenes and turns typed commands into mouse, keys and button clicks.
public static class Program {

    const float Frame = 1f / 60;

    static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && Command(line)) { }
    }

    public static void Start()
    {
        // Makes float.Parse read "0.5" with a point, and makes ToString("0.00") in Look print one,
        // whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Add();
        SceneManager.LoadScene("Main_Menu");
        Engine.RunFrame(0);
    }

    // Runs one command; false once the player stops.
    public static bool Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Splits only at the first space, so button names and typed text keep their inner spaces:
        // "type New York" gives "New York" in parts[1].
        string[] parts = line.Trim().Split(' ', 2);
        if (words.Length == 0) return true;
        try
        {
            switch (words[0])
            {
                case "quit": return false;
                case "look": Look(); return true;
                case "wait":
                    // Seconds become whole frames: "wait 0.5" rounds 30.0 to 30 frames. A zero or
                    // negative time runs none, and the loop stops early once the game quits.
                    for (int i = (int)Math.Round(float.Parse(words[1]) * 60); i > 0 && !Application.hasQuit; i--)
                        Engine.RunFrame(Frame);
                    return !Application.hasQuit;
                case "click":
                    Point(words);
                    // Press, then run one frame so the game sees the button go down, then release.
                    // The release is seen in the frame run at the end of Command.
                    Input.SetMouseButton(true);
                    Engine.RunFrame(Frame);
                    Input.SetMouseButton(false);
                    break;
                case "hold": Point(words); Input.SetMouseButton(true); break;
                case "release": Input.SetMouseButton(false); break;
                // Replaces the whole set of held keys, so "keys" alone lets all of them go. An
                // unknown key name makes Enum.Parse throw ArgumentException, which is caught
                // below.
                case "keys": Input.SetKeys(words.Skip(1).Select(Enum.Parse<KeyCode>)); break;
                case "button": Click(parts[1]); break;
                case "type": Type(parts.Length > 1 ? parts[1] : ""); break;
                default: Console.WriteLine("unknown command: " + words[0]); return true;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            // A missing argument, a bad number or an unknown key name is reported and skipped, and
            // no frame is run.
            Console.WriteLine("can't read: " + line);
            return true;
        }
        Engine.RunFrame(Frame);
        return !Application.hasQuit;
    }

    static void Point(string[] words)
    {
        Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
    }

    static IEnumerable<T> Shown<T>() => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c != null);

    static void Click(string name)
    {
        // Takes the first active button with exactly that name, so with two same-named buttons
        // shown, the one made earlier wins.
        Button button = Shown<Button>().FirstOrDefault(b => b.gameObject.name == name);
        if (button == null || !button.interactable)
            Console.WriteLine("can't click " + name);
        else
            button.onClick.Invoke();
    }

    static void Type(string text)
    {
        InputField field = Shown<InputField>().FirstOrDefault();
        if (field == null)
        {
            Console.WriteLine("no input field here");
            return;
        }
        field.text = text;
        field.onEndEdit.Invoke(text);
    }

    // The scene's name, then each active object that shows something.
    static void Look()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy).ToList())
        {
            var seen = new List<string>();
            if (o.GetComponent<Text>() is Text text) seen.Add("\"" + text.text + "\"");
            if (o.GetComponent<InputField>() is InputField field) seen.Add("input \"" + field.text + "\"");
            if (o.GetComponent<Image>() is Image image) seen.Add("fill " + image.fillAmount.ToString("0.00"));
            if (o.GetComponent<CanvasGroup>() is CanvasGroup group) seen.Add("alpha " + group.alpha.ToString("0.00"));
            if (o.GetComponent<SpriteRenderer>() is SpriteRenderer renderer) seen.Add("sprite " + renderer.sprite?.name);
            // Maps world position to view pixels at 50 per unit around the point 400,300: a body
            // at 2,-1 prints at 500,250.
            if (o.GetComponent<Rigidbody2D>() != null) seen.Add($"at {Math.Round(400 + 50 * o.transform.position.x)},{Math.Round(300 + 50 * o.transform.position.y)}");
            if (o.GetComponent<Button>() is Button button) seen.Add(button.interactable ? "button" : "button (can't click)");
            if (seen.Count > 0) Console.WriteLine(o.name + ": " + string.Join(", ", seen));
        }
    }
}
