// Stand-in for the Unity engine, which can't run here: only the members the game's scripts call.
// The Engine class at the bottom is not Unity's own: it is the little frame loop that the start
// and the tests drive in the engine's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
    public static void Destroy(Object obj) { Engine.objects.Remove(obj as GameObject); }
}

public class GameObject : Object {
    public string name;
    public string tag;
    public bool activeSelf = true;
    public List<Component> components = new List<Component>();

    // Like the engine, a new object joins the loaded scene.
    public GameObject(string name) { this.name = name; Engine.objects.Add(this); }
    public GameObject gameObject { get { return this; } }

    public T AddComponent<T>() where T : Component, new() {
        T c = new T();
        c.gameObject = this;
        components.Add(c);
        return c;
    }
    public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

    public void SetActive(bool value) {
        if (activeSelf && !value) SendMessage("OnDisable");
        activeSelf = value;
    }

    // Calls the named method, private ones included, on each of this object's scripts.
    public void SendMessage(string method, object value = null) {
        if (!activeSelf) return;
        foreach (Component c in components.ToArray()) Engine.Call(c, method, value);
    }
}

public class Component : Object {
    public GameObject gameObject;
}

public class Collider : Component { }

public class AudioSource : Component {
    public bool isPlaying;
    public void Play() { isPlaying = true; }
}

public class MonoBehaviour : Component {
    internal bool started;

    public static void print(object message) { Console.WriteLine(message); }
    public void InvokeRepeating(string methodName, float time, float repeatRate) {
        Engine.waits.Add(new Engine.Wait { by = this, method = methodName, due = Engine.time + time, rate = repeatRate });
    }
    public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
}

public class WaitForSeconds {
    public float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

// Waits on real time, so it runs on while timeScale is 0.
public class WaitForSecondsRealtime : WaitForSeconds {
    public WaitForSecondsRealtime(float seconds) : base(seconds) { }
}

public static class Time {
    public static float timeScale = 1;
    public static float time { get { return (float)Engine.time; } }
}

public static class Application {
    public static int loadedLevel;
    public static string loadedLevelName;
    // Takes effect at the end of the frame.
    public static void LoadLevel(string name) { Engine.nextScene = name; }
    public static void Quit() {
        Engine.quit = true;
        foreach (GameObject o in Engine.objects.ToArray()) o.SendMessage("OnApplicationQuit");
    }
}

// Kept in a text file in the working folder, one key=value a line, so progress lasts from run to run.
public static class PlayerPrefs {
    const string file = "PlayerPrefs.txt";
    static readonly Dictionary<string, int> values = new Dictionary<string, int>();

    static PlayerPrefs() {
        if (File.Exists(file))
            foreach (string line in File.ReadAllLines(file)) values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
    }
    public static void SetInt(string key, int value) { values[key] = value; }
    public static void Save() { File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value)); }
}

// Not Unity's own: the frame loop. The start sets the scene list and the builder that lays out
// a scene's objects, then runs frames.
public static class Engine {
    internal class Wait { public MonoBehaviour by; public string method; public IEnumerator routine; public Action call; public bool real; public double due, rate; }

    public static string[] scenes = new string[0];
    public static Action<string> builder;
    public static List<GameObject> objects = new List<GameObject>();
    // Plug-in callbacks, due on real time; a scene load doesn't drop them.
    internal static List<Wait> calls = new List<Wait>();
    public static bool quit;
    internal static List<Wait> waits = new List<Wait>();
    internal static double time, realTime;
    internal static string nextScene;

    public static void Load(string name) {
        foreach (GameObject o in objects.ToArray()) o.SendMessage("OnDisable");
        objects.Clear();
        waits.Clear();
        nextScene = null;
        Application.loadedLevelName = name;
        Application.loadedLevel = Array.IndexOf(scenes, name);
        builder(name);
    }

    public static void Frame(double seconds) {
        if (quit) return;
        foreach (Wait c in calls.Where(c => c.due <= realTime + 1e-6).ToArray()) { calls.Remove(c); c.call(); }
        List<MonoBehaviour> scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        foreach (MonoBehaviour s in scripts.Where(s => !s.started)) { s.started = true; Call(s, "Start", null); }
        foreach (MonoBehaviour s in scripts) Call(s, "Update", null);
        // Timers and coroutines run on scaled time, so they stop while timeScale is 0, unless
        // they wait on real time.
        time += seconds * Time.timeScale;
        realTime += seconds;
        foreach (Wait w in waits.ToArray()) {
            if (w.due > (w.real ? realTime : time) + 1e-6) continue;
            if (w.routine == null) { Call(w.by, w.method, null); w.due += w.rate; }
            else { waits.Remove(w); Resume(w.by, w.routine); }
        }
        if (nextScene != null) Load(nextScene);
    }

    internal static void Resume(MonoBehaviour by, IEnumerator routine) {
        if (!routine.MoveNext()) return;
        WaitForSeconds wait = (WaitForSeconds)routine.Current;
        bool real = wait is WaitForSecondsRealtime;
        waits.Add(new Wait { by = by, routine = routine, real = real, due = (real ? realTime : time) + wait.seconds });
    }

    internal static void Call(Component c, string method, object value) {
        MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
    }
}
}
