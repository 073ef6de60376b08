// The start: does the host's part on the engine stand-in. It builds the game's scenes, loads the
// menu, then reads typed commands (see README) from standard input until they end or Close quits.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Makes the two-decimal values that Show writes with string.Format use a dot whatever the
        // machine's culture; the parses in Run pass the invariant culture themselves.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Application.LoadLevel("Menu");
        // LoadLevel only records the name, and this frame builds Menu at its end, so the menu's
        // scripts first get Awake, Start and Update on the first frame that a run command asks
        // for.
        Host.Frame();
        string line;
        // Quit is checked before each read, so a script that quits during a run ends the program
        // without reading another line; end of input ends it too.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so extra spaces do nothing and a blank line gives no
            // words, which Run treats as the empty command.
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A missing word (as in a bare "press"), a number that does not parse, or a click on a
            // name that Find does not know (it gives null) is reported and the loop goes on; any
            // other exception ends the program.
            try
            {
                Run(w);
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is NullReferenceException)
            {
                Console.WriteLine("? " + line + ": " + e.Message);
            }
        }
    }

    static void Run(string[] w)
    {
        switch (w.Length == 0 ? "" : w[0])
        {
            case "press": Input.Press(w[1]); break;
            case "release": Input.Release(w[1]); break;
            // The axis name may hold spaces: every word between the command and the last one is
            // joined, so "axis Mouse X 0.5" sets "Mouse X" to 0.5.
            case "axis": Input.SetAxis(string.Join(" ", w[1..^1]), float.Parse(w[^1], CultureInfo.InvariantCulture)); break;
            case "mouse": Input.mousePosition = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 0); break;
            // The message goes to every component of the first object with that name; the optional
            // fourth word is passed as a string to a method that takes one argument.
            case "click": GameObject.Find(w[1]).SendMessage(w[2], w.Length > 3 ? w[3] : null); break;
            case "run":
                // Runs up to n frames and stops after the frame in which a script quits; a count
                // of zero or less runs none.
                for (int i = int.Parse(w[1]); i > 0 && !Application.quit; i--)
                    Host.Frame();
                break;
            case "show": Show(); break;
            case "": break;
            default: Console.WriteLine("? " + w[0] + ": press, release, axis, mouse, click, run or show"); break;
        }
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + ", cursor " + (Screen.showCursor ? "shown" : "hidden"));
        // Objects are listed in the order they joined the scene; prefabs are never in
        // Host.objects, and destroyed objects have already left it by the end of a frame.
        foreach (GameObject g in Host.objects)
        {
            string s = "  " + g.name + " at " + g.transform.position + " scale " + g.transform.lossyScale;
            Text text = g.GetComponent<Text>();
            if (text != null)
                s += " text \"" + text.text + "\"";
            Light light = g.GetComponent<Light>();
            if (light != null)
                s += string.Format(" light {0} intensity {1:F2} range {2:F2}", light.enabled ? "on" : "off", light.intensity, light.range);
            SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
            if (sprite != null)
                s += " sprite " + sprite.color + " " + (sprite.sprite == null ? "none" : sprite.sprite.name);
            Animator animator = g.GetComponent<Animator>();
            if (animator != null)
                s += " animator {" + animator + "}";
            if (g.rigidbody != null)
                s += string.Format(" mass {0:F2} drag {1:F2}", g.rigidbody.mass, g.rigidbody.drag);
            Console.WriteLine(s);
        }
    }
}
