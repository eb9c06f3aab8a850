// Stand-in for the Unity player's own loop (no Unity API): runs frames and time, scene loads, script
// messages, triggers, the mouse, invokes, coroutines and destroys, and resets everything between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
    internal class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator routine;
        public int frame;
        public float until;
    }

    internal class Call
    {
        public MonoBehaviour owner;
        public string method;
        public float due, rate;
    }

    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<Object> doomed = new List<Object>();
    internal static readonly List<Routine> routines = new List<Routine>();
    internal static readonly List<Call> calls = new List<Call>();
    internal static List<string> scenes = new List<string>();
    internal static string activeScene, pendingScene;
    internal static int frame;
    static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
    static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
    static GameObject held;
    static bool pressing, releasing;

    /// <summary>Builds a scene's objects when a scene load takes effect; it is handed the scene's name.</summary>
    public static Action<string> SceneBuilder;

    /// <summary>Every address Application.OpenURL was asked to open.</summary>
    public static readonly List<string> OpenedUrls = new List<string>();

    /// <summary>Empties the world and starts again at time 0 in the named scene, build index 0.</summary>
    public static void Reset(string scene = "Start")
    {
        objects.Clear();
        doomed.Clear();
        routines.Clear();
        calls.Clear();
        touching.Clear();
        OpenedUrls.Clear();
        scenes = new List<string> { scene };
        activeScene = scene;
        pendingScene = null;
        SceneBuilder = null;
        frame = 0;
        held = null;
        pressing = releasing = false;
        Input.mousePosition = Vector3.zero;
        Cursor.visible = true;
        DMAD.Instance = new DMAD();
    }

    /// <summary>
    /// One frame: time moves on, a pending scene load, Starts, triggers, the mouse, Updates, invokes,
    /// coroutines, then what was destroyed goes.
    /// </summary>
    public static void Frame()
    {
        frame++;
        if (pendingScene != null)
        {
            LoadScene();
        }
        foreach (MonoBehaviour m in Scripts())
        {
            if (m.enabled && !m.started && m.gameObject.activeInHierarchy)
            {
                m.started = true;
                if (Send(m, "Start") is IEnumerator routine)
                {
                    m.StartCoroutine(routine);
                }
            }
        }
        Triggers();
        Mouse();
        foreach (MonoBehaviour m in Scripts())
        {
            if (m.enabled && m.started && m.gameObject.activeInHierarchy)
            {
                Send(m, "Update");
            }
        }
        Invokes();
        foreach (Routine r in routines.ToArray())
        {
            if (r.owner.dying || r.owner.gameObject.dying || !r.owner.gameObject.activeInHierarchy)
            {
                routines.Remove(r);
            }
            else if (r.frame < frame && Time.time >= r.until - 1e-4f)
            {
                Step(r);
            }
        }
        foreach (Object o in doomed.ToArray())
        {
            Remove(o);
        }
        doomed.Clear();
    }

    /// <summary>Runs frames for the given time.</summary>
    public static void Run(float seconds)
    {
        for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
        {
            Frame();
        }
    }

    /// <summary>Presses the mouse at a screen point and runs a frame: OnMouseDown to the topmost collider's object.</summary>
    public static void Press(float x, float y)
    {
        pressing = true;
        Move(x, y);
    }

    /// <summary>Moves the mouse and runs a frame: OnMouseDrag to the pressed object while the mouse is held.</summary>
    public static void Move(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Frame();
    }

    /// <summary>Releases the mouse and runs a frame: OnMouseUp to the pressed object.</summary>
    public static void Release()
    {
        releasing = true;
        Frame();
    }

    /// <summary>A prefab: an object outside every scene, which Instantiate copies into the active one.</summary>
    public static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        objects.Remove(prefab);
        return prefab;
    }

    /// <summary>The enabled colliders on active objects that have a box, with their world boxes.</summary>
    internal static List<(Collider c, Vector3 min, Vector3 max)> Boxes()
    {
        var boxes = new List<(Collider, Vector3, Vector3)>();
        foreach (Collider c in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
        {
            if (c.enabled && c.Bounds(out Vector3 min, out Vector3 max))
            {
                boxes.Add((c, min, max));
            }
        }
        return boxes;
    }

    static List<MonoBehaviour> Scripts() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

    /// <summary>Calls the named method of a script whatever its access; nothing if it has none, or is being destroyed.</summary>
    internal static object Send(Component target, string method, params object[] args)
    {
        return target.dying || target.gameObject.dying ? null : Deliver(target, method, args);
    }

    static object Deliver(Component target, string method, object[] args)
    {
        if (!methods.TryGetValue((target.GetType(), method), out MethodInfo info))
        {
            info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            methods[(target.GetType(), method)] = info;
        }
        try
        {
            return info?.Invoke(target, info.GetParameters().Length == 0 ? null : args);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            throw;
        }
    }

    /// <summary>Sends the message to every script on the object.</summary>
    internal static void Message(GameObject target, string method, params object[] args)
    {
        foreach (MonoBehaviour m in target.components.OfType<MonoBehaviour>().ToArray())
        {
            Send(m, method, args);
        }
    }

    internal static void Step(Routine r)
    {
        routines.Remove(r);
        if (r.routine.MoveNext())
        {
            r.frame = frame;
            r.until = r.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            routines.Add(r);
        }
    }

    static void Invokes()
    {
        foreach (Call c in calls.ToArray())
        {
            while (calls.Contains(c) && c.due <= Time.time + 1e-4f)
            {
                if (c.rate < 0)
                {
                    calls.Remove(c);
                }
                c.due += c.rate;
                Send(c.owner, c.method);
            }
        }
    }

    /// <summary>Enter on the first frame two boxes overlap, Stay on the next ones, Exit when they part.</summary>
    static void Triggers()
    {
        var boxes = Boxes();
        var now = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < boxes.Count; i++)
        {
            for (int j = i + 1; j < boxes.Count; j++)
            {
                var (a, b) = (boxes[i], boxes[j]);
                if (a.c.gameObject != b.c.gameObject && a.min.x < b.max.x && b.min.x < a.max.x
                    && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z)
                {
                    now.Add((a.c, b.c));
                    Touch(a.c, b.c, touching.Contains((a.c, b.c)) ? "OnTriggerStay" : "OnTriggerEnter");
                }
            }
        }
        foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
        {
            Touch(a, b, "OnTriggerExit");
        }
        touching = now;
    }

    static void Touch(Collider a, Collider b, string method)
    {
        Message(a.gameObject, method, b);
        Message(b.gameObject, method, a);
    }

    static void Mouse()
    {
        if (pressing)
        {
            pressing = false;
            Vector3 p = Input.mousePosition;
            Collider top = null;
            float nearest = float.MaxValue;
            foreach (var (c, min, max) in Boxes())
            {
                if (p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && min.z < nearest)
                {
                    top = c;
                    nearest = min.z;
                }
            }
            held = top?.gameObject;
            if (held != null)
            {
                Message(held, "OnMouseDown");
            }
        }
        else if (held != null && !releasing)
        {
            Message(held, "OnMouseDrag");
        }
        if (releasing)
        {
            releasing = false;
            if (held != null)
            {
                Message(held, "OnMouseUp");
            }
            held = null;
        }
    }

    /// <summary>Removes a destroyed component, or a destroyed object with its children; scripts that were on get OnDisable.</summary>
    static void Remove(Object o)
    {
        if (o is GameObject g)
        {
            foreach (Transform child in g.transform.children.ToArray())
            {
                Remove(child.gameObject);
            }
            foreach (Component c in g.components.ToArray())
            {
                Remove(c);
            }
            g.transform.parent?.children.Remove(g.transform);
            objects.Remove(g);
            g.dying = true;
        }
        else if (o is Component c && c.gameObject.components.Contains(c))
        {
            if (c is MonoBehaviour m && m.enabled && m.awoken && m.gameObject.activeInHierarchy)
            {
                Deliver(m, "OnDisable", null);
            }
            c.gameObject.components.Remove(c);
            c.dying = true;
            routines.RemoveAll(r => r.owner == c);
            calls.RemoveAll(k => k.owner == c);
        }
    }

    static void LoadScene()
    {
        string name = pendingScene;
        pendingScene = null;
        foreach (GameObject g in objects.ToArray())
        {
            if (g.transform.parent == null && !g.kept)
            {
                Remove(g);
            }
        }
        if (!scenes.Contains(name))
        {
            scenes.Add(name);
        }
        activeScene = name;
        SceneBuilder?.Invoke(name);
    }
}
