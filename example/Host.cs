/*
 * Drives one built screen from typed commands. A screen name picks a builder from the table. Each
 * command becomes a click, a key press, a pointer or selection event, or a drag. Then the engine
 * loop runs for some seconds, and the visible changes since the last report come back as lines.
 * Two snapshots carry over between calls: the last text of each Text, and whether each screen
 * object was active in the hierarchy. Every report is a difference against the one before it, so
 * Build has to run before Run to reset both snapshots and take a starting point.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does the engine's and the player's part for one screen: builds it, takes typed commands, runs the
/// frames and tells what changed on screen. The program and the tests both drive screens through it.
/// </summary>
public static class Host
{
    /// <summary>
    /// Maps the screen name to the static method that builds it; the indexer in Build throws for a
    /// name missing here, which is why Program checks the key first.
    /// </summary>
    public static readonly Dictionary<string, Action> Screens = new Dictionary<string, Action>
    {
        { "factory", FactoryScreen.Build },
        { "goals", GoalsScreen.Build },
        { "gantt", GanttScreen.Build },
        { "hotspots", HotSpotsScreen.Build },
        { "office", OfficeScreen.Build },
        { "messenger", MessengerScreen.Build },
        { "tabs", TabsScreen.Build },
        { "quiz", QuizScreen.Build },
        { "popups", PopupsScreen.Build },
        { "title", TitleScreen.Build }
    };

    /// <summary>
    /// Last reported text of each Text; a Text with no entry counts as having had the empty string.
    /// </summary>
    private static readonly Dictionary<Text, string> _texts = new Dictionary<Text, string>();
    /// <summary>
    /// activeInHierarchy of each object under Scene.Screen at the last report; an object with no
    /// entry counts as hidden.
    /// </summary>
    private static readonly Dictionary<GameObject, bool> _shown = new Dictionary<GameObject, bool>();

    public static void Build(string screen)
    {
        Screens[screen]();
        // The old entries are keyed by the previous screen's objects, so both snapshots start
        // over.
        _texts.Clear();
        _shown.Clear();
        // Takes a starting point for shown objects, so objects active from the start are not later
        // reported as shown; the lines it returns are dropped.
        Changes();
        // With the text snapshot empty again, the next report lists every Text whose text is not
        // empty, which gives the screen's starting texts.
        _texts.Clear();
    }

    /// <summary>
    /// The screen's buttons and toggles; "NAME#2" for the second of several with one name.
    /// </summary>
    public static IEnumerable<string> ButtonNames()
    {
        // Only objects under the screen root, in tree order, so buttons under the prefab holder
        // are left out.
        var names = Scene.Screen.Where(gameObject => gameObject.GetComponent<Button>() != null || gameObject.GetComponent<Toggle>() != null)
            .Select(gameObject => gameObject.name).ToList();
        // Counts how often a name has appeared up to and including position i: [Close, Ok, Close]
        // gives Close#1, Ok, Close#2, which is the numbering Scene.Find reads back.
        return names.Select((name, i) => names.Count(other => other == name) == 1 ? name : string.Format("{0}#{1}", name, names.Take(i + 1).Count(other => other == name)));
    }

    /// <summary>
    /// Carries out one command, runs two seconds of frames (or the seconds of a wait) and returns
    /// what changed on screen.
    /// </summary>
    public static List<string> Run(string command)
    {
        var words = command.Trim().Split(' ');
        // The name is everything after the first word, so it may contain spaces; the split words
        // are used only for the verb and for the drag target.
        var name = command.Trim().Substring(words[0].Length).Trim();
        var seconds = 2f;

        switch (words[0])
        {
            case "click":
                // A refused click returns at once, without running any frames.
                var refusal = Click(Require(name));
                if (refusal != null) return new List<string> { string.Format("{0} {1}", name, refusal) };
                break;
            case "key":
                // Enum.Parse is case-sensitive and throws on an unknown key name; Program prints
                // the message.
                EngineLoop.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), name));
                break;
            case "enter":
                Send<IPointerEnterHandler>(Require(name), handler => handler.OnPointerEnter(PointerAt(name)));
                break;
            case "exit":
                Send<IPointerExitHandler>(Require(name), handler => handler.OnPointerExit(PointerAt(name)));
                break;
            case "select":
                Send<ISelectHandler>(Require(name), handler => handler.OnSelect(new BaseEventData()));
                break;
            case "deselect":
                Send<IDeselectHandler>(Require(name), handler => handler.OnDeselect(new BaseEventData()));
                break;
            case "drag":
                // The last word is the target. For "drag Phrase3 Slot1" the target is Slot1 and
                // the dragged name is what is left once the target is cut from the end, Phrase3. A
                // target name therefore cannot contain a space.
                var onto = words.Last();
                Drag(Require(name.Substring(0, name.Length - onto.Length).Trim()), Require(onto), PointerAt(onto));
                break;
            case "wait":
                // The invariant culture makes "0.5" parse as half a second whatever the machine's
                // locale.
                seconds = float.Parse(name, CultureInfo.InvariantCulture);
                break;
            default:
                // An unknown verb returns without running frames.
                return new List<string> { string.Format("unknown command: {0}", words[0]) };
        }

        EngineLoop.Run(seconds);
        return Changes();
    }

    /// <summary>
    /// Each Text whose text changed, and each object shown or hidden (the top one where a whole part
    /// of the screen changes), since the last call.
    /// </summary>
    private static List<string> Changes()
    {
        var lines = new List<string>();
        // Scans Scene.All, so Texts under the prefab holder and on inactive objects are compared
        // too.
        foreach (var text in Scene.All.SelectMany(gameObject => gameObject.GetComponents<Text>()))
        {
            string last;
            if (!_texts.TryGetValue(text, out last)) last = "";
            if (last != text.text) lines.Add(string.Format("{0}: {1}", text.name, text.text));
            _texts[text] = text.text;
        }

        // Snapshot of activeInHierarchy for the screen's objects only.
        var shown = Scene.Screen.ToDictionary(gameObject => gameObject, gameObject => gameObject.activeInHierarchy);
        // Also visits objects from the previous snapshot that are no longer under the screen;
        // Shown is false for them, so they are reported hidden if they were shown.
        foreach (var gameObject in shown.Keys.Concat(_shown.Keys.Where(gone => !shown.ContainsKey(gone))).ToList())
        {
            // Reports only the topmost object that flipped. If a popup's content and its five
            // stars all hide together, only the content gets a line, because each star's parent
            // also changed.
            if (Changed(gameObject, shown) && (gameObject.transform.parent == null || !Changed(gameObject.transform.parent.gameObject, shown)))
                lines.Add(string.Format("{0} {1}", gameObject.name, Shown(gameObject, shown) ? "shown" : "hidden"));
        }
        _shown.Clear();
        foreach (var pair in shown) _shown[pair.Key] = pair.Value;
        return lines;
    }

    private static bool Shown(GameObject gameObject, Dictionary<GameObject, bool> shown)
    {
        bool isShown;
        return shown.TryGetValue(gameObject, out isShown) && isShown;
    }

    private static bool Changed(GameObject gameObject, Dictionary<GameObject, bool> shown)
    {
        bool wasShown;
        // An object missing from the previous snapshot counts as hidden, so a new active object is
        // reported as shown.
        _shown.TryGetValue(gameObject, out wasShown);
        return wasShown != Shown(gameObject, shown);
    }

    private static string Click(GameObject gameObject)
    {
        // The refusal becomes "NAME is not shown" in Run.
        if (!gameObject.activeInHierarchy) return "is not shown";
        var button = gameObject.GetComponent<Button>();
        var toggle = gameObject.GetComponent<Toggle>();
        // Calls onClick directly. A toggle is set on rather than flipped, so clicking a toggle
        // that is already on leaves it on.
        if (button != null) button.onClick.Invoke();
        else if (toggle != null) toggle.isOn = true;
        else return "is not a button";
        return null;
    }

    /// <summary>
    /// Begin drag, the pointer enters the target, drag to it, end drag, the pointer leaves.
    /// </summary>
    private static void Drag(GameObject dragged, GameObject onto, PointerEventData pointer)
    {
        // The target's enter handler runs before the drag and end-drag handlers. All five calls
        // share one pointer, placed at the target.
        Send<IBeginDragHandler>(dragged, handler => handler.OnBeginDrag(pointer));
        Send<IPointerEnterHandler>(onto, handler => handler.OnPointerEnter(pointer));
        Send<IDragHandler>(dragged, handler => handler.OnDrag(pointer));
        Send<IEndDragHandler>(dragged, handler => handler.OnEndDrag(pointer));
        Send<IPointerExitHandler>(onto, handler => handler.OnPointerExit(pointer));
    }

    private static void Send<T>(GameObject gameObject, Action<T> send)
    {
        // Only components on this object itself, not on its children; an object with no such
        // handler gets nothing and raises no error.
        foreach (var handler in gameObject.GetComponents<T>()) send(handler);
    }

    private static PointerEventData PointerAt(string name)
    {
        // The pointer position is the object's world position.
        return new PointerEventData { position = Require(name).transform.position };
    }

    private static GameObject Require(string name)
    {
        var gameObject = Scene.Find(name);
        // Program catches this and prints "error: no object named NAME".
        if (gameObject == null) throw new ArgumentException(string.Format("no object named {0}", name));
        return gameObject;
    }
}
