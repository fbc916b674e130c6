// Stands in for the engine's player: builds the game's scenes (Scenes.cs), starts at the first,
// runs frames on game time and reads commands, one a line, from standard input (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    public static void Main() => Run(Console.In);

    public static void Run(TextReader input)
    {
        // Parsing and formatting use the invariant culture, so "wait 1.5", "click 100.5 200" and
        // the "0.##" numbers in show output use a dot on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset();
        // Scenes must be registered before Load(0), which starts the first one registered, Splash.
        Scenes.Register();
        Engine.Load(0);
        // The loop stops at the end of input, when the engine reports Ended, or on quit; each of
        // these still reaches Engine.Quit below.
        for (string line; !Engine.Ended && (line = input.ReadLine()) != null;)
        {
            line = line.Trim();
            if (line == "" || line.StartsWith("#")) continue;
            // The command is the first word and rest is everything after it, trimmed: "type Tweet
            // text hi" gives "type" and "Tweet text hi"; a bare word gives rest "".
            string command = line.Split(' ')[0], rest = line.Substring(command.Length).Trim();
            if (command == "quit") break;
            if (command == "wait")
            {
                // Frames run until game time passes the target; the 1e-6 margin keeps a rounding
                // shortfall such as 0.9999999 against 1 from costing an extra frame, and "wait 0"
                // runs none.
                for (double end = Engine.Now + double.Parse(rest) - 1e-6; Engine.Now < end && !Engine.Ended;) Engine.Frame();
                continue;
            }
            // Press and type are held in act so they run inside the frame below, while click, key
            // and show take effect first; every command except wait and quit, unknown ones
            // included, ends with exactly one frame.
            Action act = null;
            if (command == "press") act = () => Press(rest);
            else if (command == "type") act = () => Type(rest);
            else if (command == "click")
            {
                // With no coordinates the click lands at the screen's centre, 640 by 360 for the
                // 1280 by 720 screen.
                var p = rest == "" ? new[] { Screen.width / 2f, Screen.height / 2f } : rest.Split(' ').Select(float.Parse).ToArray();
                Engine.Click(p[0], p[1]);
            }
            else if (command == "key") Engine.Key(Enum.Parse<KeyCode>(rest));
            else if (command == "show")
            {
                // Only root objects start a walk; Show reaches the children itself.
                foreach (var g in Engine.Objects.Where(g => g.transform.parent is null).ToList()) Show(g.transform, 0);
            }
            else Console.WriteLine("unknown command " + command);
            Engine.Frame(act);
        }
        Engine.Quit();
    }

    static void Press(string name)
    {
        // Later entries of Engine.Objects are searched first, and only an object that is active in
        // the hierarchy and holds a Button can match.
        var b = Engine.Objects.AsEnumerable().Reverse().Where(g => g.activeInHierarchy && g.name == name).Select(g => g.GetComponent<Button>()).FirstOrDefault(c => c != null);
        if (b == null) Console.WriteLine("no button " + name);
        else if (!b.interactable) Console.WriteLine(name + " is not interactable");
        else Engine.Call(b.onClick.Invoke);
    }

    // The field's name may hold spaces: the longest active field name that starts the line.
    static void Type(string rest)
    {
        // With active fields "Tweet" and "Tweet text", the line "Tweet text hi" matches both; the
        // longer name wins and the field gets "hi", while a line that is just the name gets "".
        var f = Engine.Objects.AsEnumerable().Reverse().Where(g => g.activeInHierarchy && (rest == g.name || rest.StartsWith(g.name + " ")))
            .Select(g => g.GetComponent<InputField>()).Where(c => c != null).OrderByDescending(c => c.name.Length).FirstOrDefault();
        if (f == null) Console.WriteLine("no input field in " + rest);
        else f.text = rest.Substring(Math.Min(rest.Length, f.name.Length + 1));
    }

    static void Show(Transform t, int depth)
    {
        // An inactive object hides its whole subtree, since the recursion below is skipped too.
        if (!t.gameObject.activeInHierarchy) return;
        string s = new string(' ', 2 * depth) + t.name;
        foreach (var c in t.gameObject.GetComponents<Component>())
        {
            if (c is Text text) s += " \"" + text.text.Replace("\n", "\\n") + "\"";
            else if (c is InputField field) s += " [" + field.text + "]";
            else if (c is Button b) s += b.interactable ? " (button)" : " (button, not interactable)";
            else if (c is Image i)
            {
                s += " image " + i.sprite?.name + " fill " + i.fillAmount.ToString("0.##") + " alpha " + i.color.a.ToString("0.##");
                // This counts fully transparent pixels; a sprite without a texture counts none,
                // and then nothing is added.
                int clear = (i.sprite?.texture?.GetPixels() ?? new Color[0]).Count(p => p.a == 0);
                if (clear > 0) s += " clear " + clear;
            }
            else if (c is AudioSource a && a.isPlaying) s += " playing " + a.clip?.name;
            else if (c is Light l) s += " light " + l.intensity;
            else if (c is ParticleSystem p && p.isPlaying) s += " particles";
            else if (c is Camera cam) s += " camera aspect " + cam.aspect.ToString("0.##");
        }
        Console.WriteLine(s);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1);
    }
}
