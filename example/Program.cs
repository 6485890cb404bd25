// The example host: builds the scene, runs its frames and takes the touchscreen and physics
// commands of shared/SCENE.md from standard input, one a line, with a status line after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The object of the last down command; drag and up send to it, so they do nothing until a down
    /// names an active object, because Host.Send ignores a null target.
    /// </summary>
    static GameObject touched;

    public static void Main()
    {
        Boot();
        // Stops at the end of input or once quit sets Host.QuitRequested; the flag is checked
        // first, so no line is read after quit.
        for (string line; !Host.QuitRequested && (line = Console.ReadLine()) != null;)
        {
            try
            {
                Run(line);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                // Only a word that does not parse as a number, or a missing argument, lands here;
                // any other exception leaves Main.
                Console.WriteLine("usage: see shared/SCENE.md (" + line + ")");
            }
            // A status line follows every input line, blank, unknown and refused ones included.
            Console.WriteLine(Status());
        }
    }

    /// <summary>Builds scene 0 and runs its first frame, as the engine does at start.</summary>
    public static void Boot()
    {
        Host.SceneBuilder = Scene.Build;
        SceneManager.LoadScene(0);
        Host.Frame();
    }

    public static string Status()
    {
        var game = Scene.Game;
        var parts = new List<string> { game.LevelText.text, game.scoreText.text };
        // The check is activeInHierarchy, so the countdown is listed only while both the label and
        // its canvas are on.
        if (game.nextText.gameObject.activeInHierarchy) parts.Add("Next in " + game.nextText.text);
        parts.Add("Stars: " + game.TotalStarText.text);
        return "[" + string.Join(" | ", parts) + "]";
    }

    /// <summary>Runs one command; each input is followed by a frame, as on a device.</summary>
    public static void Run(string line)
    {
        // Runs of spaces are dropped, so "down  Ball0 1 2" still has four words; a blank line
        // returns without a frame.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        GameObject Named(int i)
        {
            var found = Host.Find(words[i]);
            if (found == null) Console.WriteLine("no active object " + words[i]);
            return found;
        }
        switch (words[0])
        {
            case "down":
                touched = Named(1);
                // The position is set before the message, so OnMouseDown reads this touch point.
                Input.mousePosition = new Vector3(Number(2), Number(3));
                Host.Send(touched, "OnMouseDown");
                break;
            case "drag":
                Input.mousePosition = new Vector3(Number(1), Number(2));
                Host.Send(touched, "OnMouseDrag");
                break;
            case "up":
                Host.Send(touched, "OnMouseUp");
                break;
            case "click":
                // The point is used only when both coordinates are given: "click Settings 3" has
                // three words and falls back to the object's position.
                Click(Named(1), words.Length > 3 ? new Vector2(Number(2), Number(3)) : (Vector2?)null);
                break;
            case "hit":
                // Collision messages get a Collision2D built on the other object; trigger messages
                // get its Collider2D.
                Contact(Named(1), Named(2), "OnCollisionEnter2D", "OnCollisionStay2D", g => new Collision2D(g));
                break;
            case "overlap":
                Contact(Named(1), Named(2), "OnTriggerEnter2D", "OnTriggerStay2D", g => g.GetComponent<Collider2D>());
                break;
            case "wait":
                // Seconds become frames of fixedDeltaTime each: with a step of 0.02, "wait 1" runs
                // 50 frames. Each frame moves Time.time by the step times timeScale, so a slowed
                // game's clock advances less than the given time.
                for (int frames = (int)Math.Round(Number(1) / Time.fixedDeltaTime); frames > 0 && !Host.QuitRequested; frames--)
                    Host.Frame();
                return;
            case "network":
                Application.internetReachability = words[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                return;
            case "screen":
                foreach (var root in Host.Objects.Where(g => g.transform.parent == null && g.activeSelf).ToList())
                    Print(root.transform, 0);
                return;
            case "quit":
                Host.QuitRequested = true;
                return;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                return;
        }
        Host.Frame();
    }

    // A UI click: the EventSystem selects the object, then its button's handlers run.
    static void Click(GameObject target, Vector2? point)
    {
        if (target == null) return;
        var filter = target.GetComponent<ICanvasRaycastFilter>();
        // The filter gets the given point, or else the object's world position; a refused click
        // does not select anything.
        if (filter != null && !filter.IsRaycastLocationValid(point ?? target.transform.position, null))
        {
            Console.WriteLine("click refused: " + target.name);
            return;
        }
        // Selection comes first, so the handler runs with its target already selected.
        EventSystem.current.SetSelectedGameObject(target);
        if (Scene.Clicks.TryGetValue(target.name, out var handler)) handler(target);
    }

    // Enter, then Stay, to both, while both are active.
    static void Contact(GameObject a, GameObject b, string enter, string stay, Func<GameObject, object> other)
    {
        // The order is enter to a, enter to b, stay to a, stay to b. The active check is repeated
        // before each send, so if a handler turns either object off, the remaining messages are
        // dropped.
        foreach (var message in new[] { enter, stay })
            foreach (var (target, with) in new[] { (a, b), (b, a) })
                if (a != null && b != null && a.activeInHierarchy && b.activeInHierarchy)
                    Host.Send(target, message, other(with));
    }

    static void Print(Transform t, int depth)
    {
        var text = t.GetComponent<Text>();
        Console.WriteLine(new string(' ', 2 * depth) + t.name + " " + t.position + (text != null ? " \"" + text.text + "\"" : ""));
        // Two spaces of indent per level; an inactive child is skipped with its whole subtree.
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) Print(t.GetChild(i), depth + 1);
    }
}
