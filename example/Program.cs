/*
 * Runs the game as a console program that stands in for a player. It registers the scene builders,
 * loads the menu and runs the first frame. Then each input line is split into words and Run
 * dispatches them as one command: press, pick, touch, wait or send. Engine.Frame plays the
 * engine's frame loop. A command that succeeds is followed by a frame and a print of the scene,
 * while a failed one prints only its error. The loop stops at end of input or once a script quits.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's start: plays the engine's part over the scenes, reading one command a line from
/// standard input, and prints what the screen shows after each.
/// </summary>
public static class Program
{
    /// <summary>
    /// 1/64 is exact in binary, so Wait(1) runs exactly 64 frames and sums of frame times stay
    /// exact.
    /// </summary>
    public const float FrameTime = 1f / 64;

    public static void Main()
    {
        // Fixes the culture so float.Parse reads "0.5" and Show prints positions with a dot on any
        // machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        SceneManager.LoadScene("menuScene");
        // LoadScene only names the next scene; this frame builds it and runs its Start and Update
        // before the first print.
        Engine.Frame(0);
        Show();
        string line;
        while (!Engine.Ended && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            string error;
            try
            {
                error = Run(words);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                // Too few words give IndexOutOfRangeException and bad numbers give
                // FormatException; both become one error line.
                error = "can't read: " + line;
            }
            if (error != null)
            {
                Console.WriteLine(error);
                continue;
            }
            // A zero-length frame applies scene loads and runs Start and Update without moving
            // time; only wait advances it.
            Engine.Frame(0);
            Show();
        }
    }

    public static void Wait(float seconds)
    {
        // Rounds to whole frames: Wait(0.5) runs 32 frames, and Wait(0.01), 0.64 frames, runs one.
        for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
        {
            Engine.Frame(FrameTime);
        }
    }

    static string Run(string[] words)
    {
        switch (words[0])
        {
            case "click":
                return Engine.Click(words[1]) ? null : "no object named " + words[1];
            case "pick":
                Dropdown dropdown = GameObject.Find(words[1])?.GetComponent<Dropdown>();
                if (dropdown == null)
                {
                    return "no dropdown named " + words[1];
                }
                dropdown.value = int.Parse(words[2]);
                return null;
            case "touch":
                // The touch lasts one frame, since Frame clears Input.touches at its end.
                Input.touches.Add(new Touch { position = new Vector2(float.Parse(words[1]), float.Parse(words[2])) });
                return null;
            case "wait":
                Wait(float.Parse(words[1]));
                return null;
            case "send":
                // Each remaining word is parsed as an int, so "send AddScore 5" calls AddScore(5)
                // on every active script that has a one-parameter AddScore.
                return Send(words[1], words.Skip(2).Select(word => (object)int.Parse(word)).ToArray()) ? null : "no script has " + words[1];
            default:
                return "unknown command " + words[0];
        }
    }

    // Like the engine's SendMessage, over every script of the scene.
    static bool Send(string method, object[] arguments)
    {
        bool found = false;
        foreach (MonoBehaviour script in Engine.ActiveScripts())
        {
            // |= keeps calling the remaining scripts after the first match.
            found |= Engine.Call(script, method, arguments);
        }
        return found;
    }

    static void Show()
    {
        Console.WriteLine("[" + Engine.Scene + "]");
        foreach (GameObject shown in Engine.Objects.Where(o => o.activeSelf))
        {
            Text text = shown.GetComponent<Text>();
            Dropdown dropdown = shown.GetComponent<Dropdown>();
            Vector3 at = shown.transform.position;
            // Only clones and Smoke print their position, to two decimals.
            Console.WriteLine("  " + shown.name
                + (text != null ? ": " + text.text : "")
                + (dropdown != null ? ": " + dropdown.value : "")
                + (shown.name.EndsWith("(Clone)") || shown.name == "Smoke" ? $" at ({at.x:0.00}, {at.y:0.00})" : ""));
        }
        Engine.Played.ForEach(played => Console.WriteLine("  played " + played));
        Engine.Played.Clear();
    }
}
