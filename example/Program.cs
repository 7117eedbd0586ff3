// Starts the game as the engine would: loads its scene, then plays it from a player's actions, one
// a line on standard input, and prints what the screen shows after each. An optional argument
// names the folder for saved data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Returns 1 when any action threw and 0 otherwise. A failed action is printed and the loop
    /// goes on, so one bad line does not end the run. The loop stops at end of input or once
    /// Engine.quit is set.
    /// </summary>
    public static int Main(string[] args)
    {
        // With no argument, saved data goes in a ring-snake folder under the user's local
        // application data.
        Launch(args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ring-snake"));
        Console.WriteLine(Show());
        int failed = 0;
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // Blank lines are skipped without echoing or printing the screen.
            if (line.Trim().Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line);
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                failed++;
                Console.WriteLine("failed: " + e.Message);
            }
            Console.WriteLine(Show());
        }
        return failed == 0 ? 0 : 1;
    }

    /// <summary>
    /// Starts the game with its saved data in the folder: loads the scene and runs the first frame.
    /// </summary>
    public static void Launch(string dataFolder)
    {
        Directory.CreateDirectory(dataFolder);
        // Both the persistent and the data path point at the folder, so the game's files land
        // there.
        Application.persistentDataPath = Application.dataPath = dataFolder;
        // The game starts online, and the mouse button starts released before the first frame.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Engine.quit = false;
        Input.SetMouseButton(false);
        // Registers Build under GameScene.Name and then loads the scene by that same name.
        SceneManager.Register(GameScene.Name, GameScene.Build);
        SceneManager.LoadScene(GameScene.Name);
        Engine.Step();
    }

    public static void Frames(int count)
    {
        // Stops early once the game has quit, so a long wait after quit runs no frames.
        for (int i = 0; i < count && !Engine.quit; i++)
        {
            Engine.Step();
        }
    }

    static int FramesIn(string seconds)
    {
        // Divides the seconds by the frame time and rounds. With a deltaTime of 0.02, "1.5" gives
        // 75 frames. The invariant culture means the decimal separator is always a dot.
        return (int)Math.Round(float.Parse(seconds, CultureInfo.InvariantCulture) / Time.deltaTime);
    }

    /// <summary>
    /// Runs one player action and the frames it takes.
    /// </summary>
    public static void Do(string action)
    {
        // Splits into at most three words, so a click argument keeps its own spaces in the third
        // word. Runs of spaces between words are dropped.
        string[] words = action.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "frames":
                Frames(int.Parse(words[1]));
                break;
            case "wait":
                Frames(FramesIn(words[1]));
                break;
            case "tap":
                // The press lasts one frame. One more frame after the release lets the game see
                // the button go up.
                Input.SetMouseButton(true);
                Frames(1);
                Input.SetMouseButton(false);
                Frames(1);
                break;
            case "hold":
                Input.SetMouseButton(true);
                Frames(FramesIn(words[1]));
                Input.SetMouseButton(false);
                Frames(1);
                break;
            case "click":
                Click(words[1], words.Length > 2 ? words[2] : null);
                Frames(1);
                break;
            case "key":
                // The key is held for three frames and then released, with no frame run after the
                // release.
                Input.SetKey(words[1], true);
                Frames(3);
                Input.SetKey(words[1], false);
                break;
            case "pass":
                // pass is a trigger exit from the gap. near sends NearlyMiss and then the gap, in
                // that order. hit is a collision with a ring piece.
                Contact("OnTriggerExit2D", "RingGapCollider");
                break;
            case "near":
                Contact("OnTriggerExit2D", "NearlyMiss", "RingGapCollider");
                break;
            case "hit":
                Contact("OnCollisionEnter2D", "RingCollider");
                break;
            case "offline":
            case "online":
                Application.internetReachability = words[0] == "online" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
                Frames(3);
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                // Main counts this exception as a failed action.
                throw new ArgumentException("unknown action: " + words[0]);
        }
    }

    /// <summary>
    /// Presses the button wired to a public method: "UIManager.TapToPlay", with an argument where
    /// the method takes one.
    /// </summary>
    static void Click(string target, string argument)
    {
        // The target takes the form Type.Method. With no dot, parts[1] is out of range and the
        // action fails.
        string[] parts = target.Split('.');
        // The type is looked up by full name in GameManager's assembly, so a bare name such as
        // UIManager only matches a type with no namespace.
        Type type = typeof(GameManager).Assembly.GetType(parts[0]) ?? throw new ArgumentException("no component " + parts[0]);
        // The first object of that type that FindObjectsOfType returns is the one clicked.
        Object component = Object.FindObjectsOfType(type).FirstOrDefault() ?? throw new ArgumentException("no active " + parts[0]);
        MethodInfo method = type.GetMethod(parts[1]) ?? throw new ArgumentException("no method " + target);
        // Every parameter gets the same argument converted to its type. With no argument and a
        // value-type parameter, ChangeType throws.
        object[] values = method.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        try
        {
            method.Invoke(component, values);
        }
        catch (TargetInvocationException e)
        {
            // Unwraps the reflection wrapper so Main prints the game's own message.
            throw e.InnerException;
        }
    }

    /// <summary>
    /// What the physics engine reports for each ball in flight: contacts with the current level's
    /// colliders of the given tags, one after the other.
    /// </summary>
    static void Contact(string message, params string[] tags)
    {
        // Balls in flight are the children of TempCollectedSnakeBallz.
        Transform inFlight = GameObject.Find("TempCollectedSnakeBallz").transform;
        Transform[] balls = Enumerable.Range(0, inFlight.childCount).Select(inFlight.GetChild).ToArray();
        if (balls.Length == 0 || LevelCreationManager.instance.level_list.Count == 0)
        {
            throw new InvalidOperationException("no ball in flight");
        }
        // level_list[0] is taken as the current level, and only colliders under it are considered.
        Transform level = LevelCreationManager.instance.level_list[0].transform;
        Collider2D[] colliders = Object.FindObjectsOfType(typeof(Collider2D)).Cast<Collider2D>().Where(c => IsUnder(c.transform, level)).ToArray();
        foreach (Transform ball in balls)
        {
            foreach (string tag in tags)
            {
                // First throws when the current level has no collider with that tag.
                Collider2D collider = colliders.First(c => c.CompareTag(tag));
                // A collision message gets a Collision2D wrapping the collider, while a trigger
                // message gets the collider itself. Every ball receives the tags in order.
                ball.gameObject.SendMessage(message, message == "OnCollisionEnter2D" ? new Collision2D(collider) : (object)collider);
            }
        }
        // A single frame runs after all contacts are sent.
        Frames(1);
    }

    static bool IsUnder(Transform child, Transform root)
    {
        // Walks up the parents, and counts the root itself as under the root.
        return child == root || (child.parent != null && IsUnder(child.parent, root));
    }

    /// <summary>
    /// The open canvases, every visible text with its value, and the panels, popups, icons and
    /// buttons shown.
    /// </summary>
    public static string Show()
    {
        // Keeps transforms that have no Graphic, or whose Graphic is enabled.
        Transform[] shown = Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.GetComponent<Graphic>() == null || t.GetComponent<Graphic>().enabled).ToArray();
        // Lists root objects whose names end in Canvas, except BackgroundCanvas.
        var lines = new List<string> { "screen: " + string.Join(", ", shown.Where(t => t.parent == null && t.name.EndsWith("Canvas") && t.name != "BackgroundCanvas").Select(t => t.name)) };
        // Lists only texts that are non-empty, with newlines replaced by spaces so each text fits
        // one output line.
        lines.AddRange(shown.Select(t => t.GetComponent<Text>()).Where(t => t != null && t.text.Length > 0).Select(t => "  " + t.name + ": " + t.text.Replace("\n", " ")));
        // Keeps names ending in Panel, Popup, Icon or Button.
        lines.Add("  shown: " + string.Join(", ", shown.Select(t => t.name).Where(n => new[] { "Panel", "Popup", "Icon", "Button" }.Any(n.EndsWith))));
        return string.Join(Environment.NewLine, lines);
    }
}
