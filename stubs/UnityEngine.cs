// Stand-in for the Unity engine's scripting API, which can't run here: plain objects with only the members
// that src/ and the start call; Engine.cs runs their frames. Where Unity would draw, animate or play, Text,
// Animator and AudioSource print a line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// Plain objects that keep Unity's scripting calls working without the engine: each GameObject adds
/// itself to Engine.objects, which Engine.Frame and Destroy work on.
/// </summary>
public class Object {
    public string name;

    /// <summary>
    /// Unity destroys an object at the end of the frame; this removes it from Engine.objects at
    /// once and drops its scheduled Invoke calls.
    /// </summary>
    public static void Destroy(GameObject obj) {
        Engine.objects.Remove(obj);
        Engine.calls.RemoveAll(c => c.target.gameObject == obj);
    }

    // Kept objects outlive scene loads.
    public static void DontDestroyOnLoad(GameObject obj) => obj.kept = true;
}

public class GameObject : Object {
    public string tag = "Untagged";
    public readonly Transform transform;
    internal bool kept;
    internal readonly List<Component> components = new List<Component>();

    public GameObject(string name) {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public bool CompareTag(string tag) => this.tag == tag;
    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.CompareTag(tag)).ToArray();
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component {
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
    public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time, 0);
    public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Schedule(this, methodName, time, repeatRate);
    public static void print(object message) => Debug.Log(message);
}

public class Transform : Component {
    public Vector3 position;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public Quaternion rotation = Quaternion.Euler(0, 0, 0);

    // Moves along the object's own axes, as Unity's Translate does by default.
    public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
}

public struct Vector3 {
    public float x, y, z;

    public Vector3(float x, float y, float z) {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    internal System.Numerics.Vector3 N => new System.Numerics.Vector3(x, y, z);
    internal static Vector3 From(System.Numerics.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.N + b.N);
    public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.N - b.N);

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
        System.Numerics.Vector3 way = target.N - current.N;
        float length = way.Length();
        return length <= maxDistanceDelta ? target : From(current.N + way / length * maxDistanceDelta);
    }

    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public struct Quaternion {
    System.Numerics.Quaternion q;

    // Unity turns about z, then x, then y; CreateFromYawPitchRoll turns in that same order.
    public static Quaternion Euler(float x, float y, float z) {
        float toRadians = MathF.PI / 180;
        return new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * toRadians, x * toRadians, z * toRadians) };
    }

    public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.From(System.Numerics.Vector3.Transform(point.N, rotation.q));
}

public static class Mathf {
    public static float Abs(float f) => Math.Abs(f);
}

public static class Time {
    public static float deltaTime;
}

public static class Debug {
    public static void Log(object message) => Console.WriteLine(message);
}

public enum KeyCode { R }

public class Gyroscope {
    public bool enabled;
    public Vector3 userAcceleration;
}

public static class Input {
    public static Gyroscope gyro = new Gyroscope();
    // The keys pressed in this frame; the engine lets them go when the frame ends.
    public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
    public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
}

// Kept in memory for the run.
public static class PlayerPrefs {
    internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
    public static void SetInt(string key, int value) => ints[key] = value;
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
}

/// <summary>
/// Unity's Rigidbody adds gravity and velocity; this one has no members and only lets Engine.Touch
/// test its object's collider.
/// </summary>
public class Rigidbody : Component {
}

// A sphere about its object's position.
public class Collider : Component {
    public float radius = 0.5f;
}

public class Camera : Behaviour {
    /// <summary>
    /// Unity returns only an enabled camera; this ignores enabled and takes the first object tagged
    /// MainCamera.
    /// </summary>
    public static Camera main => Engine.objects.FirstOrDefault(o => o.CompareTag("MainCamera"))?.GetComponent<Camera>();
}

public class Animator : Behaviour {
    readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

    // Prints a parameter when it changes.
    public void SetBool(string name, bool value) {
        if (bools.GetValueOrDefault(name) != value) {
            Console.WriteLine(gameObject.name + ": " + name + " " + value);
        }
        bools[name] = value;
    }
}

public class AudioSource : Behaviour {
    public bool isPlaying;
    public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine(gameObject.name + " plays " + clip.name);
}

public class AudioClip : Object {
}
