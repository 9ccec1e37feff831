// The start: plays the game from typed steps, one a line, and prints what the screen would show after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Start(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Step(line));
        }
    }

    // Words: Play, keys pressed in the first frame (Space, R, Alpha1), axes held (Horizontal=1), the seconds the step lasts.
    public static string Step(string line)
    {
        float seconds = 0;
        // Words may come in any order, and a later number replaces an earlier one as the step's
        // length.
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            var axis = word.Split('=');
            if (word == "Play")
            {
                // The menu's Play button: its click calls LoadGame.
                Engine.Objects.Select(o => o.GetComponent<MenuMenu>()).FirstOrDefault(m => m != null)?.LoadGame();
            }
            else if (axis.Length == 2)
            {
                // The invariant culture makes "0.3" read the same on every machine.
                Input.Hold(axis[0], float.Parse(axis[1], CultureInfo.InvariantCulture));
            }
            else if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
            {
                seconds = value;
            }
            else
            {
                // Any other word must name a KeyCode, and Enum.Parse throws on one that does not.
                Input.Press(Enum.Parse<KeyCode>(word));
            }
        }
        bool loaded = false;
        // Every step runs at least one frame: "0.2" runs 10 frames of 0.02 s, and an empty line
        // runs one.
        for (int frame = Math.Max(1, (int)Math.Round(seconds / Time.fixedDeltaTime)); frame > 0; frame--)
        {
            loaded = Engine.Frame();
        }
        if (loaded)
        {
            // A scene loaded at the end of the step shows once its first frame has run.
            Engine.Frame();
        }
        // Axes fall back to zero, so a held axis lasts one step. Pressed keys are already cleared
        // by the first frame.
        Input.Hold("Horizontal", 0);
        Input.Hold("Vertical", 0);
        return Screen();
    }

    public static string Screen()
    {
        var shown = Engine.Objects.Where(o => o.activeSelf).ToList();
        var parts = new List<string> { Time.time.ToString("0.00s", CultureInfo.InvariantCulture), "scene " + Engine.Scene };
        // Labels follow the order the objects were made in, which the tests read as Score, HP,
        // GAME OVER, restart.
        parts.AddRange(shown.Select(o => o.GetComponent<Text>()?.text).Where(t => t != null));
        foreach (var o in shown)
        {
            if (o.tag == "Player")
            {
                parts.Add("player " + At(o) + " " + o.GetComponent<Animator>().state);
            }
            else if (o.name == "Highlight")
            {
                parts.Add("highlight " + At(o) + (o.GetComponent<Renderer>().enabled ? " shown" : " hidden"));
            }
            else if (o.name.EndsWith("(Clone)"))
            {
                parts.Add(o.name.Replace("(Clone)", " ") + At(o) + (o.name == "Bone_Thrown(Clone)" ? " spun " + o.transform.rotation.eulerAngles.z + "°" : ""));
            }
        }
        return string.Join(" | ", parts);
    }

    static string At(GameObject o) => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", o.transform.position.x, o.transform.position.y);
}
