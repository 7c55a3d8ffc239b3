// Stand-in for the Unity engine: the members that the scripts call, and Engine, the frame loop that
// Unity's player would run. No renderer, animation or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 down => new Vector3(0, -1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
    internal float[] xyz => new[] { x, y, z };
    public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public struct Quaternion { public static Quaternion identity => default; }

public struct Color
{
    public float r, g, b;
    public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
    public static Color white => new Color(1, 1, 1);
    // V is not clamped.
    public static Color HSVToRGB(float H, float S, float V)
    {
        float F(int n) { float k = (n + H * 6) % 6; return V - V * S * Math.Clamp(Math.Min(k, 4 - k), 0, 1); }
        return new Color(F(5), F(3), F(1));
    }
    public override string ToString() => $"({r:0.00}, {g:0.00}, {b:0.00})";
}

public class Object
{
    public static GameObject Instantiate(GameObject original) => Copy(original, null, original.name + "(Clone)");
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = Instantiate(original);
        copy.transform.position = position;
        return copy;
    }
    static GameObject Copy(GameObject original, Transform parent, string name)
    {
        var copy = new GameObject(name) { tag = original.tag };
        copy.transform.SetParent(parent);
        copy.transform.localPosition = original.transform.localPosition;
        foreach (var c in original.components.Skip(1)) copy.components.Add(c.CopyTo(copy));
        foreach (Transform child in original.transform) Copy(child.gameObject, copy.transform, child.gameObject.name);
        return copy;
    }
    // The object and its children leave the scene at the end of the frame.
    public static void Destroy(GameObject obj) => Engine.doomed.Add(obj);
}

public class GameObject : Object
{
    public string name, tag = "Untagged";
    internal List<Component> components = new();
    public GameObject(string name) { this.name = name; AddComponent<Transform>(); Engine.objects.Add(this); }
    public Transform transform => (Transform)components[0];
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component CopyTo(GameObject owner) { var c = (Component)MemberwiseClone(); c.gameObject = owner; return c; }
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
    /// <summary>
    /// Writes straight to the console, where Unity's print logs through Debug.Log.
    /// </summary>
    public static void print(object message) => Console.WriteLine(message);
    // Runs to the first yield now, and on when each wait is over.
    public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
}

public class WaitForSeconds { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

// position is the parent's position plus localPosition: no rotation or scale.
public class Transform : Component, IEnumerable
{
    Transform parent;
    readonly List<Transform> children = new();
    public Vector3 localPosition;
    public Quaternion localRotation;
    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }
    public Transform GetChild(int index) => children[index];
    public void SetParent(Transform newParent)
    {
        var world = position;
        parent?.children.Remove(this);
        parent = newParent;
        newParent?.children.Add(this);
        position = world;
    }
    public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
}

public class Camera : Behaviour { public Color backgroundColor; }
public class AudioSource : Behaviour { }
public class Canvas : Behaviour { }

public class Animator : Behaviour
{
    readonly Dictionary<string, object> values = new();
    public void SetBool(string name, bool value) => values[name] = value;
    public void SetFloat(string name, float value) => values[name] = value;
}

public class Collider : Component { public bool isTrigger; }

public class BoxCollider : Collider
{
    public Vector3 center, size = new Vector3(1, 1, 1);
    internal float[] min => (transform.position + center - size * 0.5f).xyz;
    internal float[] max => (transform.position + center + size * 0.5f).xyz;
    internal bool Overlaps(BoxCollider other)
    {
        float[] lo = min, hi = max, otherLo = other.min, otherHi = other.max;
        return Enumerable.Range(0, 3).All(i => lo[i] < otherHi[i] && otherLo[i] < hi[i]);
    }
}

public struct Ray
{
    public Vector3 origin, direction;
    public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
}

public struct RaycastHit { }

public static class Physics
{
    // Unlimited length; a box that the ray starts inside is not hit.
    public static bool Raycast(Ray ray, out RaycastHit hit)
    {
        // hit stays empty, unlike Unity, which fills in the point and collider struck; only the
        // true or false result carries meaning here.
        hit = default;
        float[] o = ray.origin.xyz, d = ray.direction.xyz;
        return Engine.Boxes().Any(box =>
        {
            float[] lo = box.min, hi = box.max;
            float near = 0, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near > 0 && near <= far;
        });
    }
}

public static class PlayerPrefs
{
    internal static Dictionary<string, int> ints = new();
    /// <summary>
    /// Values live only in memory and Engine.Clear wipes them, unlike Unity, which saves them
    /// between runs; a missing key gives 0 in both.
    /// </summary>
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Random
{
    static readonly System.Random random = new System.Random();
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Application
{
    /// <summary>
    /// A fixed identifier, where Unity returns the one set in the app's build settings.
    /// </summary>
    public static string bundleIdentifier => "com.example.runner";
    /// <summary>
    /// Prints the address instead of opening it as Unity does.
    /// </summary>
    public static void OpenURL(string url) => Console.WriteLine("open " + url);
    /// <summary>
    /// Only sets Engine.quit, which ends Main's loop, where Unity closes the running player.
    /// </summary>
    public static void Quit() => Engine.quit = true;
}

/// <summary>
/// Always 1/60 s, where Unity measures each frame, so runs here repeat exactly.
/// </summary>
public static class Time { public static float deltaTime => 1 / 60f; }
/// <summary>
/// Ignores the device: true for button 0 only during a frame that Command started with tap.
/// </summary>
public static class Input { public static bool GetMouseButtonDown(int button) => button == 0 && Engine.tapped; }
// The leaderboard service is not rebuilt.
public static class Social { public static void ShowLeaderboardUI() => Console.WriteLine("leaderboard asked for"); }

public static class Engine
{
    public static double time;
    // tapped: a tap for the next frame.
    public static bool quit, tapped;
    internal static List<GameObject> objects = new();
    internal static HashSet<GameObject> doomed = new();
    static HashSet<MonoBehaviour> started = new();
    static List<(IEnumerator routine, double wake)> routines = new();
    static HashSet<(Collider, Collider)> touching = new();

    // Empties the scene, saved values and clock.
    public static void Clear()
    {
        objects.Clear(); doomed.Clear(); started.Clear(); routines.Clear(); touching.Clear(); PlayerPrefs.ints.Clear();
        time = 0;
        quit = tapped = false;
    }

    // Takes an object and its children out of the scene.
    public static GameObject Prefab(GameObject obj)
    {
        objects.Remove(obj);
        foreach (Transform child in obj.transform) Prefab(child.gameObject);
        return obj;
    }

    internal static void Step(IEnumerator routine)
    {
        if (routine.MoveNext()) routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    internal static IEnumerable<BoxCollider> Boxes() => objects.SelectMany(o => o.components.OfType<BoxCollider>());

    public static void Frame()
    {
        time += Time.deltaTime;
        var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToList();
        foreach (var m in scripts) if (started.Add(m)) Send(m, "Start");
        foreach (var m in scripts) Send(m, "Update");
        var due = routines.Where(r => r.wake <= time).ToList();
        routines.RemoveAll(due.Contains);
        foreach (var r in due) Step(r.routine);
        var boxes = Boxes().ToList();
        var now = new HashSet<(Collider, Collider)>();
        // A pair counts when either box is a trigger, with no Rigidbody needed as Unity requires,
        // and pairs are checked after every Update, not in a physics step before it.
        for (int i = 0; i < boxes.Count; i++)
            for (int j = i + 1; j < boxes.Count; j++)
                if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
        foreach (var pair in now.Except(touching)) Touch(pair, "OnTriggerEnter");
        foreach (var pair in touching.Except(now).Where(p => boxes.Contains(p.Item1) && boxes.Contains(p.Item2))) Touch(pair, "OnTriggerExit");
        touching = now;
        foreach (var obj in doomed) { Prefab(obj); obj.transform.SetParent(null); }
        doomed.Clear();
        tapped = false;
    }

    static void Touch((Collider, Collider) pair, string message)
    {
        foreach (var (one, other) in new[] { pair, (pair.Item2, pair.Item1) })
            foreach (var m in one.gameObject.components.OfType<MonoBehaviour>()) Send(m, message, other);
    }

    static void Send(MonoBehaviour m, string message, params object[] args) =>
        m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, args);
}
