using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What the scene layouts share: making objects and buttons, and setting the fields the scene file
/// would set.
/// </summary>
public static class Layout
{
    public static GameObject Make(string name, GameObject parent, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        if (!active)
            go.SetActive(false);
        return go;
    }

    public static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    public static GameObject MakeButton(string name, GameObject parent, params UnityAction[] clicks)
    {
        GameObject button = Add<Button>(name, parent).gameObject;
        Clicks(button, clicks);
        return button;
    }

    /// <summary>Adds click listeners to a button, run in order.</summary>
    public static void Clicks(GameObject button, params UnityAction[] clicks)
    {
        foreach (UnityAction click in clicks)
            button.GetComponent<Button>().onClick.AddListener(click);
    }

    /// <summary>Sets a private [SerializeField] field, as the scene file does.</summary>
    public static void SetSerialized(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
