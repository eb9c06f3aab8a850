// Stand-in for Unity's object model (UnityEngine): objects, components, transforms and scripts, run by the
// host loop in Host.cs. Only the members the game's scripts call; not Unity's code, and it draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// No == operator is overridden here, so a destroyed object never compares equal to null,
    /// unlike Unity; its dying flag is the only trace of Destroy.
    /// </summary>
    public class Object
    {
        /// <summary>Set by Destroy: the object goes at the end of the frame and gets no more messages.</summary>
        internal bool dying;

        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj == null || obj.dying)
            {
                return;
            }
            obj.dying = true;
            Host.doomed.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        /// <summary>A copy of the object with its components and children, named "name(Clone)".</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // A Component passed in throws InvalidCastException here, where Unity copies its
            // object and returns the copy's component; the rotation argument is ignored.
            GameObject copy = Copy((GameObject)original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            if (copy.activeInHierarchy)
            {
                copy.Activate(true);
            }
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                if (!(c is Transform))
                {
                    // The copy is field by field, so a field that points into the original's own
                    // hierarchy still points at the original, where Unity points it at the
                    // matching copy.
                    copy.components.Add(c.CopyTo(copy));
                }
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        /// <summary>Marked by DontDestroyOnLoad: a root object kept through scene loads.</summary>
        internal bool kept;

        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Joins the active scene.</summary>
        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy)
            {
                Activate(activeInHierarchy);
            }
        }

        /// <summary>Awake and OnEnable (or OnDisable) to the scripts of this object and its active children.</summary>
        internal void Activate(bool on)
        {
            foreach (Component c in components.ToArray())
            {
                (c as MonoBehaviour)?.Wake(on);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.Activate(on);
                }
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        internal T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found)
        {
            if (activeInHierarchy)
            {
                foreach (Component c in components)
                {
                    if (c is T t)
                    {
                        found.Add(t);
                    }
                }
                foreach (Transform child in transform.children)
                {
                    child.gameObject.Collect(found);
                }
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds what [RequireComponent] names first; scripts on an active object get Awake and OnEnable.</summary>
        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.type) == null)
                {
                    AddComponent(r.type);
                }
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy)
            {
                (c as MonoBehaviour)?.Wake(true);
            }
            return c;
        }

        public void SendMessage(string methodName) => Host.Message(this, methodName);

        /// <summary>
        /// A path such as "a/b" matches nothing here, since only whole names are compared; Unity
        /// looks such a path up through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.Find(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// A tag no object uses gives an empty array in this stub, where Unity throws for a tag
        /// that is not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        /// <summary>A field-by-field copy of this component, placed on the given object.</summary>
        internal virtual Component CopyTo(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on != value)
                {
                    on = value;
                    (this as MonoBehaviour)?.Toggled();
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override Component CopyTo(GameObject owner)
        {
            var c = (MonoBehaviour)base.CopyTo(owner);
            c.awoken = c.started = false;
            return c;
        }

        internal void Wake(bool on)
        {
            if (on && !awoken)
            {
                awoken = true;
                Host.Send(this, "Awake");
            }
            if (enabled && awoken)
            {
                Host.Send(this, on ? "OnEnable" : "OnDisable");
            }
        }

        internal void Toggled()
        {
            if (awoken && gameObject.activeInHierarchy)
            {
                Host.Send(this, enabled ? "OnEnable" : "OnDisable");
            }
        }

        /// <summary>Runs the routine to its first yield; the host resumes it from frame to frame.</summary>
        public void StartCoroutine(IEnumerator routine) => Host.Step(new Host.Routine { owner = this, routine = routine });

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

        /// <summary>A negative rate calls once.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.calls.Add(new Host.Call { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke() => Host.calls.RemoveAll(c => c.owner == this);

        public static void print(object message) => Console.WriteLine(message);
    }

    /// <summary>World position is the parent's position plus localPosition: no parent rotation or scale.</summary>
    public class Transform : Component
    {
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get => up == null ? localPosition : up.position + localPosition;
            set => localPosition = up == null ? value : value - up.position;
        }

        /// <summary>The product of the scales from here up the hierarchy.</summary>
        internal Vector3 lossyScale
        {
            get
            {
                Vector3 s = up == null ? Vector3.one : up.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        public Transform parent { get => up; set => SetParent(value); }
        public int childCount => children.Count;

        /// <summary>Keeps the world position.</summary>
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            up?.children.Remove(this);
            up = p;
            p?.children.Add(this);
            position = world;
        }

        public Transform GetChild(int index) => children[index];
    }
}
