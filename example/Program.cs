/*
 * Reads commands from standard input, one a line, and turns each into mouse, key or button input
 * followed by one or more engine frames; "show" prints the active objects instead of drawing them.
 * Main builds the main menu through Start, then hands each line to Do until input ends or a frame
 * sets Application.quitting. Do sets the mouse position first whenever the line ends in two
 * numbers, then picks the command. Press and Release rely on the engine clearing the one-frame
 * down and up flags after every frame, while mouseHeld stays set between commands.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using TMPro;

/// <summary>
/// Starts the game without Unity: opens the main menu, runs frames of 1/60 s and turns typed
/// commands, one a line, into input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        // quitting is checked before the next line is read, so a Quit during a frame ends the loop
        // without waiting for more input.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Do(line);
        }
    }

    // A fresh engine with the main menu loaded.
    public static void Start()
    {
        Engine.Reset();
        // Set before the first scene is built, so a SceneManager.LoadScene call during any later
        // frame reaches Scenes.Build once that frame ends.
        Engine.buildScene = Scenes.Build;
        Scenes.Build("MainMenu");
    }

    // Runs one typed command.
    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float x = 0;
        float y = 0;
        // Only a line of exactly three words whose last two parse as invariant-culture numbers is
        // a point, so "click 3 -3" gives (3, -3) while "click 3,5 1" gives none.
        bool point = words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
        if (point)
        {
            // The position is set before the command is chosen, so even a three-word line that
            // turns out unknown has already moved the mouse.
            Input.mousePosition = new Vector3(x, y, 0);
        }
        string command = words.Length == 0 ? "" : words[0];
        // With any other word count there is no argument, so "key Space extra" fails Enum.TryParse
        // on null and is reported unknown.
        string argument = words.Length == 2 ? words[1] : null;
        KeyCode key;
        float seconds;
        MainMenu menu = command != "button" ? null
            : Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<MainMenu>()).FirstOrDefault(m => m != null);
        // The name must match a public instance method declared on MainMenu itself, case included;
        // Invoke passes it no arguments.
        MethodInfo button = menu == null || argument == null ? null
            : typeof(MainMenu).GetMethod(argument, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        if (command == "click" && point)
        {
            Press();
            Release();
        }
        else if (command == "hold" && point)
        {
            Press();
        }
        else if (command == "release" && words.Length == 1)
        {
            Release();
        }
        else if (command == "move" && point)
        {
            Engine.Frame();
        }
        else if (command == "key" && Enum.TryParse(argument, out key))
        {
            Input.keyDown = key;
            Engine.Frame();
        }
        else if (command == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            // One frame per 1/60 s, the engine's unscaled delta time: "wait 0.5" runs 30 frames,
            // "wait 0.01" rounds 0.6 up to one, and zero or negative waits run none.
            for (int i = 0; i < Math.Round(seconds * 60); i++)
            {
                Engine.Frame();
            }
        }
        else if (command == "button" && menu != null && button != null)
        {
            // What a UI button's On Click does, during a frame.
            Engine.Frame(() => button.Invoke(menu, null));
        }
        else if (command == "show" && words.Length == 1)
        {
            Show();
        }
        else if (command != "")
        {
            Console.WriteLine("Unknown command: " + line);
        }
    }

    // A frame in which the mouse button goes down and stays held.
    private static void Press()
    {
        Input.mouseDown = Input.mouseHeld = true;
        Engine.Frame();
    }

    // A frame in which the mouse button comes up.
    private static void Release()
    {
        // Cleared before the frame, so GetMouseButton is already false in the frame where
        // GetMouseButtonUp is true.
        Input.mouseHeld = false;
        Input.mouseUp = true;
        Engine.Frame();
    }

    // Stands in for the renderer: a line per active object with what it shows.
    private static void Show()
    {
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            Vector3 p = o.transform.position;
            Vector3 right = o.transform.right;
            // The angle is the direction of the object's right axis, so an object turned 90
            // degrees about z prints angle 90; only the x scale is shown.
            string line = string.Format(CultureInfo.InvariantCulture, "{0} at ({1:0.##}, {2:0.##}) angle {3:0} scale {4:0.###}",
                o.name, p.x, p.y, Math.Atan2(right.y, right.x) * 180 / Math.PI, o.transform.localScale.x);
            TextMeshProUGUI text = o.GetComponent<TextMeshProUGUI>();
            SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
            AudioSource sound = o.GetComponent<AudioSource>();
            if (text != null)
            {
                line += " text \"" + text.text + "\"";
            }
            if (sprite != null)
            {
                line += " alpha " + sprite.color.a.ToString("0.##", CultureInfo.InvariantCulture);
            }
            // A source that is not playing adds nothing; AudioListener.pause only changes the
            // wording.
            if (sound != null && sound.isPlaying)
            {
                line += (AudioListener.pause ? " sound paused" : " sound playing") + " volume " + sound.volume.ToString("0.##", CultureInfo.InvariantCulture);
            }
            Console.WriteLine(line);
        }
    }
}
