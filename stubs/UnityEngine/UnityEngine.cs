// Stand-in for the Unity engine, not Unity itself: what the scripts and the host call.
// Engine is the host's side.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static List<GameObject> objects = new(); // the scene
    public static Action[] scenes; // given by the host
    internal static List<Object> destroyed = new(), kept = new();

    // an object outside the scene
    public static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        objects.Remove(prefab);
        return prefab;
    }

    // seconds of frames, 50 a second
    public static void Run(float seconds)
    {
        // Frames here have a fixed 0.02 s and each one calls FixedUpdate on all scripts, then
        // Update, unlike Unity, whose Update rate varies.
        for (int n = (int)Math.Round(seconds * 50); n > 0; n--)
        {
            Time.time += 0.02f;
            Send(objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList(), "FixedUpdate", "Update");
        }
    }

    public static void Click(GameObject target) => Send(target.components.OfType<MonoBehaviour>().ToList(), "OnMouseDown");

    // by name, as Unity does, Start first and once; then the destroyed leave the scene
    static void Send(List<MonoBehaviour> scripts, params string[] methods)
    {
        foreach (var (method, script) in methods.SelectMany(m => scripts.Select(s => (m, s))))
        {
            // Awake and OnEnable are never called in this stub, only Start before a script's first
            // message, unlike Unity.
            foreach (var name in script.started ? new[] { method } : new[] { "Start", method })
            {
                script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
            }
            script.started = true;
        }
        objects.RemoveAll(destroyed.Contains);
        destroyed.Clear();
    }
}

public class Object
{
    public string name;

    public static T Instantiate<T>(T original, Transform parent = null) where T : Object
    {
        // Only GameObjects can be cloned here, with a shallow copy of each component and no
        // children, unlike Unity, which clones any Object along with its hierarchy.
        var prefab = original as GameObject; // the game clones only these
        var clone = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
        clone.transform.parent = parent;
        foreach (var component in prefab.components)
        {
            var copy = (Component)component.MemberwiseClone();
            copy.gameObject = clone;
            clone.components.Add(copy);
        }
        return clone as T;
    }

    public static void Destroy(Object obj) => Engine.destroyed.Add(obj);

    public static void DontDestroyOnLoad(Object target) => Engine.kept.Add(target);
}

public class GameObject : Object
{
    public string tag;
    public Transform transform;
    public bool activeSelf { get; private set; } = true;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        Engine.objects.Add(this);
    }

    /// <summary>
    /// Deactivating here does not affect children, unlike Unity.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Transform parent;
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;
}

public class Animator : Behaviour
{
    public string trigger; // the last one set

    public void SetTrigger(string name) => trigger = name;
}

public class AudioSource : Behaviour
{
    public int timesPlayed;

    public void Play() => timesPlayed++;
}

public class SpriteRenderer : Component
{
    public Color color = Color.HSVToRGB(0, 0, 1, true); // white
}

public class Sprite : Object
{
}

public class AsyncOperation
{
}

public struct Color
{
    public float r, g, b;

    // hdr: unclamped
    public static Color HSVToRGB(float H, float S, float V, bool hdr)
    {
        var c = new[] { 5, 3, 1 }.Select(n => (n + H * 6) % 6).Select(k => V - V * S * Math.Clamp(Math.Min(k, 4 - k), 0, 1)).ToArray();
        return new Color { r = c[0], g = c[1], b = c[2] };
    }
}

public static class Time
{
    public static float time { get; internal set; }
}

public static class Random
{
    static System.Random random = new();

    public static void InitState(int seed) => random = new System.Random(seed);

    public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
}

public static class PlayerPrefs
{
    static Dictionary<string, int> values = new();

    public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);

    /// <summary>
    /// Values are kept only in memory for the process, unlike Unity, which saves them between runs.
    /// </summary>
    public static void SetInt(string key, int value) => values[key] = value;
}
