using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds a screen the way a scene file holds it: objects made under an inactive root, fields wired
/// as the inspector would wire them, then the root activated. Prefabs live under their own inactive
/// holder, so they never wake.
/// </summary>
public static class Scene
{
    private static readonly List<GameObject> _roots = new List<GameObject>();

    /// <summary>
    /// Every object of the screen, named or made while it runs, inactive ones included.
    /// </summary>
    public static IEnumerable<GameObject> All
    {
        get { return _roots.Where(root => root).SelectMany(root => Tree(root)); }
    }

    /// <summary>
    /// The objects under the screen's root, without the prefabs.
    /// </summary>
    public static IEnumerable<GameObject> Screen
    {
        get { return Tree(_roots[0]); }
    }

    /// <summary>
    /// Destroys whatever was built before, then makes the inactive root of a new screen.
    /// </summary>
    public static GameObject Root(string name)
    {
        EngineLoop.Reset();
        _roots.Clear();
        return Holder(name);
    }

    /// <summary>
    /// An inactive root of its own, such as the holder of the prefabs.
    /// </summary>
    public static GameObject Holder(string name)
    {
        var holder = Add(name, null);
        holder.SetActive(false);
        _roots.Add(holder);
        return holder;
    }

    public static GameObject Add(string name, GameObject parent)
    {
        var gameObject = new GameObject(name);
        if (parent != null) gameObject.transform.SetParent(parent.transform, false);
        return gameObject;
    }

    public static GameObject Add(string name, GameObject parent, float x, float y)
    {
        var gameObject = Add(name, parent);
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        return gameObject;
    }

    public static T Add<T>(string name, GameObject parent) where T : Component
    {
        return Add(name, parent).AddComponent<T>();
    }

    public static Text Text(string name, GameObject parent)
    {
        return Add<Text>(name, parent);
    }

    /// <summary>
    /// A button whose onClick calls what a designer would bind; null leaves it for a script to bind.
    /// </summary>
    public static Button Button(string name, GameObject parent, UnityAction onClick)
    {
        var button = Add<Button>(name, parent);
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// A hidden object: shown later by the scripts.
    /// </summary>
    public static GameObject Hidden(string name, GameObject parent)
    {
        var gameObject = Add(name, parent);
        gameObject.SetActive(false);
        return gameObject;
    }

    public static RectTransform Rect(GameObject gameObject)
    {
        return (RectTransform)gameObject.transform;
    }

    /// <summary>
    /// The object of that name; "NAME#2" is the second of several with one name.
    /// </summary>
    public static GameObject Find(string name)
    {
        int index = 1;
        var hash = name.LastIndexOf('#');
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out index)) name = name.Substring(0, hash);
        else index = 1;
        return All.Where(gameObject => gameObject.name == name).Skip(index - 1).FirstOrDefault();
    }

    public static T Find<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    private static IEnumerable<GameObject> Tree(GameObject gameObject)
    {
        yield return gameObject;
        foreach (Transform child in gameObject.transform)
        {
            foreach (var descendant in Tree(child.gameObject)) yield return descendant;
        }
    }
}
