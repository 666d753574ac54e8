/*
 * Turns text commands on standard input into calls on the stub engine: Main registers the scene
 * builders and loads the first scene, then splits each non-empty line on spaces and hands the
 * words to Run. Run advances frames, presses keys, turns objects and reads or sets prefs, while
 * Click reaches a script's method by reflection and Find and Show locate and describe objects. An
 * exception from a command is printed as its type and message, and the loop reads the next line.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's start: plays Unity's part. It loads the scene its first argument names ("Loading" when
/// none), then turns each line of standard input into frames and the player's clicks, keys and look.
/// </summary>
public static class Program
{
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    public static void Main(string[] args)
    {
        // Builders must be registered first, because LoadScene looks the name up among them. An
        // unknown scene name throws here, outside the per-line try, which ends the program.
        Scenes.Register();
        Engine.LoadScene(args.Length > 0 ? args[0] : "Loading");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            try { Run(words); }
            catch (Exception e)
            {
                // Click calls the target method by reflection, which wraps anything the method
                // throws in TargetInvocationException; unwrapping prints the method's own
                // exception instead.
                var error = e is TargetInvocationException ? e.InnerException : e;
                Console.WriteLine(error.GetType().Name + ": " + error.Message);
            }
        }
    }

    static void Run(string[] w)
    {
        switch (w[0])
        {
            case "frames":
                for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame();
                break;
            case "click":
                Click(w[1], w[2], w.Length > 3 ? w[3] : null);
                break;
            case "key":
                // Case is ignored, so "key u" gives KeyCode.U. The key counts as pressed only
                // during the frame run next, since Frame clears pressed keys at its end.
                Engine.PressKey(Enum.Parse<KeyCode>(w[1], true));
                Engine.Frame();
                break;
            case "turn":
                Find(w[1]).transform.eulerAngles = new Vector3(float.Parse(w[2], Invariant), float.Parse(w[3], Invariant), float.Parse(w[4], Invariant));
                break;
            case "show":
                Console.WriteLine(w.Length > 1 ? Show(Find(w[1])) : "scene " + Engine.Scene + ", timeScale " + Time.timeScale.ToString(Invariant));
                break;
            case "pref":
                // With a value the int is stored; without one the stored int is printed, or 0 for
                // a key never set.
                if (w.Length > 2) PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
                else Console.WriteLine(w[1] + " = " + PlayerPrefs.GetInt(w[1]));
                break;
            default:
                Console.WriteLine("commands: frames N, click OBJECT METHOD [ARG], key KEYCODE, turn OBJECT X Y Z, show [OBJECT], pref KEY [VALUE]");
                break;
        }
    }

    /// <summary>A UI button's On Click: a public method of a component on that active object.</summary>
    public static void Click(string name, string method, string arg = null)
    {
        // GameObject.Find sees only active objects, unlike Program.Find, so a hidden button cannot
        // be clicked.
        var g = GameObject.Find(name);
        if (g == null) throw new ArgumentException("no active object " + name);
        var button = g.GetComponent<Button>();
        // A disabled or non-interactable Button refuses the click; an object with no Button takes
        // clicks on any component's public method.
        if (button != null && !(button.enabled && button.interactable))
        {
            Console.WriteLine(name + " is not interactable");
            return;
        }
        foreach (var b in g.GetComponents<MonoBehaviour>())
        {
            var m = b.GetType().GetMethod(method);
            if (m == null) continue;
            var p = m.GetParameters();
            // The one text argument is converted to the first parameter's type, e.g. "2" to int 2;
            // a method taking more than one parameter fails at Invoke.
            m.Invoke(b, p.Length == 0 ? null : new[] { Convert.ChangeType(arg, p[0].ParameterType, Invariant) });
            return;
        }
        throw new ArgumentException(name + " has no method " + method);
    }

    /// <summary>Any scene object by name, active or not.</summary>
    public static GameObject Find(string name)
    {
        foreach (var g in Engine.Objects)
            if (g.name == name) return g;
        throw new ArgumentException("no object " + name);
    }

    static string Show(GameObject g)
    {
        var s = g.name + ": active " + g.activeSelf + ", position " + g.transform.position;
        foreach (var c in g.GetComponents<Behaviour>())
        {
            if (c is Text t) s += ", text \"" + t.text + "\"";
            if (c is Image i) s += ", fill " + i.fillAmount.ToString(Invariant) + ", sprite " + (i.sprite == null ? "none" : i.sprite.name);
            if (c is Button b) s += ", interactable " + b.interactable;
            if (!(c is MonoBehaviour)) s += ", " + c.GetType().Name + " enabled " + c.enabled;
        }
        return s;
    }
}
