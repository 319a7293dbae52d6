// Stand-in for the Unity engine, which can't be had here: the members the game's scripts use, and the few the
// engine's part (the start, the tests) needs to create objects, send messages and set the pointer.
// Plain values: no physics, no rendering, no transform hierarchy.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public struct Quaternion
{
    public Vector3 eulerAngles;

    /// <summary>
    /// The angles are kept as given here. Unity's eulerAngles getter returns them reduced to 0 to
    /// 360.
    /// </summary>
    public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
}

public class Transform
{
    public Vector3 position;
    public Vector3 localPosition;
    public Quaternion localRotation;
}

public class GameObject
{
    public string tag = "Untagged";
    public Transform transform = new();
    internal readonly List<Component> components = new();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    // calls the method of that name, private ones too, on every component of this object that has one
    public void SendMessage(string methodName, object value)
    {
        foreach (Component component in components.ToList())
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A message no component handles is skipped silently here. By default, Unity logs an
            // error when a message has no receiver.
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() where T : Component => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component { }

public class Collider : Component { }

public class Rigidbody : Component { }

public static class Input
{
    public static Vector3 mousePosition;
    static bool held, up;

    public static bool GetMouseButton(int button) => button == 0 && held;

    public static bool GetMouseButtonUp(int button) => button == 0 && up;

    // the engine's part, before each frame: whether the button is held; once let go, it is up for that frame only
    public static void SetMouseButton(bool down)
    {
        up = held && !down;
        held = down;
    }
}

public static class Screen
{
    public static int width;
}

public static class Time
{
    public static float deltaTime;
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * System.Math.Clamp(t, 0f, 1f);

    public static float Abs(float f) => System.Math.Abs(f);
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new();

    public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;

    public static void SetInt(string key, int value) => ints[key] = value;
}
