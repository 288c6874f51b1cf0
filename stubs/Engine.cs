// Stand-in for the Unity engine's frame loop and scene loads. Unity reads its scenes from files; here the
// start registers a builder for each scene by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine {
    public static readonly List<GameObject> objects = new List<GameObject>();
    public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    public static string scene;
    internal static string pending;
    internal static readonly List<Call> calls = new List<Call>();
    static double time;
    static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

    internal class Call {
        public MonoBehaviour target;
        public string method;
        public double due;
        public float repeatRate;
    }

    // Start for new behaviours, Update, the due Invoke calls, LateUpdate, trigger contacts, then the scene
    // load asked for in the frame.
    public static void Frame(float deltaTime) {
        Time.deltaTime = deltaTime;
        time += deltaTime;
        Send(Behaviours().Where(started.Add), "Start");
        Send(Behaviours(), "Update");
        foreach (Call call in calls.Where(c => c.due <= time).OrderBy(c => c.due).ToList()) {
            if (call.repeatRate > 0) {
                call.due += call.repeatRate;
            } else {
                calls.Remove(call);
            }
            Send(new[] { call.target }, call.method);
        }
        Send(Behaviours(), "LateUpdate");
        Touch();
        if (pending != null) {
            Load(pending);
        }
        Input.keys.Clear();
    }

    // Destroys every object not kept by DontDestroyOnLoad, then builds the named scene.
    public static void Load(string name) {
        pending = null;
        scene = name;
        objects.Where(o => !o.kept).ToList().ForEach(Object.Destroy);
        scenes.GetValueOrDefault(name)?.Invoke();
    }

    public static void Reset() {
        objects.Clear();
        calls.Clear();
        started.Clear();
        touching.Clear();
        scene = pending = null;
        time = 0;
        PlayerPrefs.ints.Clear();
        GoogleMobileAds.Api.MobileAds.appId = null;
        Advertisements.Advertisement.gameId = null;
        Advertisements.Advertisement.shown.Clear();
    }

    internal static void Schedule(MonoBehaviour target, string method, float delay, float repeatRate) {
        calls.Add(new Call { target = target, method = method, due = time + delay, repeatRate = repeatRate });
    }

    static List<MonoBehaviour> Behaviours() {
        return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
    }

    // Unity finds these methods by name, private or public, and calls none on a destroyed object.
    static void Send(IEnumerable<MonoBehaviour> behaviours, string method, params object[] args) {
        foreach (MonoBehaviour behaviour in behaviours.Where(b => objects.Contains(b.gameObject))) {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
        }
    }

    // On the frame that two spheres, one with a Rigidbody, start to overlap, both get OnTriggerEnter.
    static void Touch() {
        Collider[] colliders = objects.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToArray();
        for (int i = 0; i < colliders.Length; i++) {
            for (int j = i + 1; j < colliders.Length; j++) {
                Collider a = colliders[i], b = colliders[j];
                if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) {
                    continue;
                }
                if ((a.transform.position.N - b.transform.position.N).Length() >= a.radius + b.radius) {
                    touching.Remove((a, b));
                } else if (touching.Add((a, b))) {
                    Send(a.gameObject.components.OfType<MonoBehaviour>().ToList(), "OnTriggerEnter", b);
                    Send(b.gameObject.components.OfType<MonoBehaviour>().ToList(), "OnTriggerEnter", a);
                }
            }
        }
    }
}
