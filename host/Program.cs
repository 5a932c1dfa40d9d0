// The start, standing in for the Unity player: registers the scene layouts, loads the main menu
// (build index 1), then runs typed commands, one a line, from standard input or the file named as
// the first argument. See ARCHITECTURE.md "Host commands".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Object = UnityEngine.Object;

/// <summary>
/// Stands in for the player loop: each input command acts on the scene directly and then usually
/// advances time by hand through Engine, so output depends on the frames stepped between commands.
/// </summary>
static class Program
{
    /// <summary>
    /// Commands that act like input (click, hold, release, key) step one frame of this length
    /// afterwards so their effects show before the next command; press, toggle, axis and tilt step
    /// none.
    /// </summary>
    const float Frame = 1f / 30f;

    static int Main(string[] args)
    {
        // Both the default and the current culture are pinned, so number parsing in Convert and
        // printing such as ToString("R") use '.' on any machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Game logs (Debug.Log) are the Unity console's, not the player's screen: shown with --logs.
        Application.printLogs = args.Contains("--logs");
        // Removed so that the flag is never taken for the command file name in args[0].
        args = args.Where(a => a != "--logs").ToArray();
        SceneLayouts.RegisterAll();
        // Loading is followed by one frame step, as after an input command, before any command is
        // read.
        if (Engine.HasScene(1)) { Engine.LoadScene(1); Engine.Step(Frame); }
        else Console.WriteLine("no scene is laid out yet (build index 1); commands still run");

        TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
        string line;
        // Reading stops at end of input, on "quit", or once Engine reports a quit request raised
        // by the game.
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            // Skipped before the echo, so blank lines and # remarks in a command file leave no
            // trace in the output.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            // A trimmed non-empty line always gives at least one word (a lone pair of quotes gives
            // an empty one), so words[0] exists.
            List<string> words = Split(line);
            if (words[0] == "quit") break;
            // Any exception from a command, including game code run during its frame steps, is
            // printed and the next line still runs.
            try { Run(words[0], words.Skip(1).ToList()); }
            catch (Exception ex) { Console.WriteLine("error: " + ex.Message); }
        }
        return 0;
    }

    static void Run(string command, List<string> args)
    {
        switch (command)
        {
            case "click":
                Need(args, 1, "click Name");
                // Words after the command are rejoined with single spaces, so `click Start Game`
                // looks for "Start Game"; Find throws when nothing matches, so button is never
                // null here.
                Button button = Find(string.Join(" ", args), true, typeof(Button)) as Button;
                // A disabled button only prints a note, but the frame below is still stepped.
                if (!button.interactable) Console.WriteLine(button.name + " is not interactable");
                else button.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
                Engine.Step(Frame);
                break;
            case "hold":
            case "release":
                Need(args, 1, command + " Name");
                Hold(Find(string.Join(" ", args), true, null) as GameObject, command == "hold");
                Engine.Step(Frame);
                break;
            case "press": Need(args, 1, "press Type.Method [args]"); Press(args[0], args.Skip(1).ToList()); break;
            case "toggle":
                Need(args, 2, "toggle Name on|off");
                // The last word is the state and the rest the name: `toggle Sound Fx on` sets
                // "Sound Fx" on.
                string state = args[args.Count - 1];
                if (state != "on" && state != "off") throw new Exception("toggle takes on or off, not " + state);
                Toggle toggle = Find(string.Join(" ", args.Take(args.Count - 1)), true, typeof(Toggle)) as Toggle;
                toggle.isOn = state == "on";
                break;
            case "axis": Need(args, 2, "axis Name value"); CrossPlatformInputManager.SetAxis(args[0], Number(args[1])); break;
            case "key":
                Need(args, 1, "key Name");
                // Enum.Parse is called with ignoreCase, so `key escape` gives KeyCode.Escape.
                Engine.PressKey((KeyCode)Convert(args[0], typeof(KeyCode)));
                Engine.Step(Frame);
                break;
            case "tilt": Need(args, 3, "tilt x y z"); Engine.SetAcceleration(new Vector3(Number(args[0]), Number(args[1]), Number(args[2]))); break;
            case "wait": Need(args, 1, "wait seconds"); Engine.Run(Number(args[0])); break;
            case "show": Show(); break;
            case "prefs":
                foreach (var p in PlayerPrefs.All)
                    Console.WriteLine(p.Key + " = " + (p.Value is float f ? f.ToString("R") : p.Value));
                break;
            default: throw new Exception("unknown command: " + command + " (click, hold, release, press, toggle, axis, key, tilt, wait, show, prefs, quit)");
        }
    }

    static void Need(List<string> args, int count, string usage)
    {
        // Only a minimum is checked; extra words are left to each command.
        if (args.Count < count) throw new Exception("usage: " + usage);
    }

    /// <summary>Words split on blanks; "double quotes" keep a word with blanks together.</summary>
    static List<string> Split(string line)
    {
        // `click "Play Now"` gives click and Play Now; a quote inside a word just toggles, so a"b
        // c"d gives `ab cd`, and an unclosed quote runs to the end of the line.
        var words = new List<string>();
        var word = new StringBuilder();
        bool quoted = false, any = false;
        foreach (char c in line)
        {
            if (c == '"') { quoted = !quoted; any = true; }
            else if (char.IsWhiteSpace(c) && !quoted) { if (any) words.Add(word.ToString()); word.Clear(); any = false; }
            else { word.Append(c); any = true; }
        }
        if (any) words.Add(word.ToString());
        return words;
    }

    // ---- press ----
    static void Press(string target, List<string> args)
    {
        // The last dot splits type from method, so "Menu.Panel.Open" calls Open on type
        // Menu.Panel; a leading or trailing dot is rejected.
        int dot = target.LastIndexOf('.');
        if (dot <= 0 || dot == target.Length - 1) throw new Exception("press takes Type.Method, not " + target);
        string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
        // The first Component type in the game or stub assembly matching the short name, the full
        // name, or the full name with nested '+' written as '.' is taken.
        Type type = new[] { typeof(SceneLayouts).Assembly, Engine.StubAssembly }.SelectMany(asm => asm.GetTypes())
            .FirstOrDefault(t => typeof(Component).IsAssignableFrom(t) && (t.Name == typeName || t.FullName == typeName || t.FullName.Replace('+', '.') == typeName))
            ?? throw new Exception("no component type " + typeName);
        // Only an instance whose object is active in the hierarchy is used; inactive ones are
        // passed over.
        Component instance = Object.FindObjectsOfType(type).Cast<Component>().FirstOrDefault(c => c.gameObject.activeInHierarchy)
            ?? throw new Exception("no active " + type.Name + " in the scene");
        MethodInfo[] methods = type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .Where(m => m.Name == methodName && !m.IsGenericMethodDefinition).ToArray();
        if (methods.Length == 0) throw new Exception(type.Name + " has no public method " + methodName);
        string why = null;
        // Overloads are tried fewest parameters first, and the first that accepts the words is
        // invoked.
        foreach (MethodInfo m in methods.OrderBy(m => m.GetParameters().Length))
        {
            ParameterInfo[] ps = m.GetParameters();
            // Parameters left over must be optional or a PointerEventData; Open(int a,
            // PointerEventData e) with one word gets a fresh event for e.
            if (args.Count > ps.Length || ps.Skip(args.Count).Any(p => !p.IsOptional && p.ParameterType != typeof(PointerEventData))) { why = why ?? methodName + " takes " + ps.Length + " argument(s)"; continue; }
            object[] values;
            try { values = ps.Select((p, i) => i < args.Count ? Convert(args[i], p.ParameterType) : p.ParameterType == typeof(PointerEventData) ? new PointerEventData(null) : p.DefaultValue).ToArray(); }
            catch (Exception ex) { why = ex.Message; continue; }
            try { m.Invoke(instance, values); }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex, instance); }
            return;
        }
        // Reached when every overload was rejected: the message is the first argument-count
        // reason, unless a later conversion error replaced it.
        throw new Exception(why);
    }

    // ---- hold, release ----
    /// <summary>A finger held on (or lifted from) the object: pointer down (or up) to its handlers.</summary>
    static void Hold(GameObject target, bool down)
    {
        // A graphic that takes no touches lets the finger through to nothing.
        Graphic graphic = target.GetComponent<Graphic>();
        if (graphic != null && !graphic.raycastTarget) { Console.WriteLine(target.name + " takes no touch"); return; }
        var data = new PointerEventData(null);
        // Only handlers on the object itself get the event, each one with the same event data.
        if (down) foreach (IPointerDownHandler handler in target.GetComponents<IPointerDownHandler>()) handler.OnPointerDown(data);
        else foreach (IPointerUpHandler handler in target.GetComponents<IPointerUpHandler>()) handler.OnPointerUp(data);
    }

    static float Number(string text) { return (float)Convert(text, typeof(float)); }

    static object Convert(string text, Type type)
    {
        // Parse errors become readable messages; Enum.Parse reports an unknown name as
        // ArgumentException, hence the enum-only filter.
        try { return Parse(text, type); }
        catch (FormatException) { throw new Exception("'" + text + "' is not a valid " + type.Name); }
        catch (OverflowException) { throw new Exception("'" + text + "' is out of range for " + type.Name); }
        catch (ArgumentException) when (type.IsEnum) { throw new Exception("no " + type.Name + " " + text); }
    }

    static object Parse(string text, Type type)
    {
        if (type == typeof(string)) return text;
        // Object arguments are found by name even when inactive.
        if (type == typeof(GameObject)) return Find(text, false, null);
        // A finger on the screen for a pointer handler: x,y in pixels.
        if (type == typeof(PointerEventData))
        {
            // "120,45" gives a pointer at (120, 45); a bad part fails inside Number and reports
            // that part.
            string[] xy = text.Split(',');
            if (xy.Length != 2) throw new FormatException();
            return new PointerEventData(null) { position = new Vector2(Number(xy[0]), Number(xy[1])) };
        }
        if (typeof(Component).IsAssignableFrom(type)) return Find(text, false, type);
        if (type.IsEnum) return Enum.Parse(type, text, true);
        // Other types such as int or bool go through ChangeType with the invariant culture.
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The scene object with that name (or path A/B), active ones first, or that component on it.
    /// With activeOnly, inactive objects are not taken.
    /// </summary>
    static Object Find(string name, bool activeOnly, Type component)
    {
        // Passing true includes inactive children, so every transform under every root is
        // searched.
        IEnumerable<Transform> all = Engine.Roots.SelectMany(root => root.GetComponentsInChildren<Transform>(true));
        // OrderBy is stable: active objects come first, each group kept in hierarchy order.
        foreach (Transform t in all.OrderBy(t => t.gameObject.activeInHierarchy ? 0 : 1))
        {
            if (activeOnly && !t.gameObject.activeInHierarchy) continue;
            // A leading slash makes a path match only whole segments: "Panel/Play" matches
            // "Canvas/Menu/Panel/Play" but not "Canvas/MyPanel/Play".
            if (t.name != name && !(name.Contains("/") && ("/" + PathOf(t)).EndsWith("/" + name.TrimStart('/')))) continue;
            if (component == null) return t.gameObject;
            // An object with the right name but without the component is skipped and the search
            // goes on.
            Component c = t.GetComponent(component);
            if (c != null) return c;
        }
        throw new Exception("no " + (activeOnly ? "active " : "") + "object " + name + (component != null ? " with a " + component.Name : "") + " in the scene");
    }

    /// <summary>
    /// Builds the path from the root down, names joined by '/'.
    /// </summary>
    static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

    // ---- show ----
    static void Show()
    {
        Scene scene = SceneManager.GetActiveScene();
        Console.WriteLine("scene " + scene.buildIndex + " " + scene.name);
        var texts = new List<string>();
        // Texts are gathered during the tree walk and printed after the whole tree.
        foreach (GameObject root in Engine.Roots) ShowTree(root.transform, 1, texts);
        foreach (string t in texts) Console.WriteLine(t);
        // What the camera shows of the player's plane: where it is, which way it flies (0 north, 90 east), its
        // nose up (pitch) and its right wing down (bank) in degrees.
        foreach (GameObject root in Engine.Roots)
            if (root.activeInHierarchy && root.tag == "Player")
            {
                Vector3 angles = root.transform.eulerAngles;
                // Heading is rounded before the modulo so 359.6 prints 0; a bank from
                // eulerAngles.z of 330 prints as 30, and a pitch from x of 350 prints as 10.
                Console.WriteLine("view: " + root.name + " at " + root.transform.position + " heading " + (int)Math.Round(angles.y) % 360
                    + " pitch " + Mathf.DeltaAngle(angles.x, 0).ToString("0") + " bank " + Mathf.DeltaAngle(angles.z, 0).ToString("0"));
            }
    }

    static void ShowTree(Transform t, int depth, List<string> texts)
    {
        // Returning here hides the whole subtree, not just this object.
        if (!t.gameObject.activeInHierarchy || t.gameObject.hideFlags == HideFlags.HideAndDontSave) return;
        Image bar = t.GetComponent<Image>();
        // An icon whose image is switched off (a radar marker not in play) draws nothing.
        if (bar != null && !bar.enabled && t.childCount == 0 && t.GetComponent<Selectable>() == null) return;
        string marks = "";
        if (t.GetComponent<Button>() != null) marks += " [button]";
        Toggle toggle = t.GetComponent<Toggle>();
        if (toggle != null) marks += toggle.isOn ? " [toggle on]" : " [toggle off]";
        // Only partly filled images are marked, with two decimals, e.g. [fill 0.35].
        if (bar != null && bar.fillAmount < 1f) marks += " [fill " + bar.fillAmount.ToString("0.00") + "]";
        // A dial's needle (the fuel meter) shows its turn.
        if (t.GetComponentInParent<Canvas>() != null && t.localEulerAngles.z != 0) marks += " [turned " + Mathf.DeltaAngle(0, t.localEulerAngles.z).ToString("0") + "]";
        // A marker that slides on its track (the eject beacon, the radar's icons) shows its place.
        if (t.GetComponentInParent<Canvas>() != null && t.localPosition != Vector3.zero) marks += " [at " + t.localPosition.x.ToString("0") + "," + t.localPosition.y.ToString("0") + "]";
        // Two spaces per level; roots start at depth 1.
        Console.WriteLine(new string(' ', depth * 2) + t.name + marks);
        Text text = t.GetComponent<Text>();
        // Carriage returns are dropped and newlines shown as \n so each text stays on one output
        // line.
        if (text != null && text.enabled && !string.IsNullOrEmpty(text.text))
            texts.Add(PathOf(t) + ": \"" + text.text.Replace("\r", "").Replace("\n", "\\n") + "\"");
        for (int i = 0; i < t.childCount; i++) ShowTree(t.GetChild(i), depth + 1, texts);
    }
}
