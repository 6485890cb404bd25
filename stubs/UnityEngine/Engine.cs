// Stand-in for the Unity engine (not Unity itself): objects, components, the message loop and the
// scene. It keeps the state the game's scripts read and write and sends the engine's messages by
// name, as Unity does; nothing is rendered, simulated or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);
        /// <summary>
        /// Equals is reference equality here, so a destroyed object does not Equals null, unlike
        /// Unity, whose Equals gives the same answer as ==.
        /// </summary>
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Gives the bare name, unlike Unity, which adds the type in parentheses.
        /// </summary>
        public override string ToString() => name;

        public static void Destroy(Object obj, float t = 0f) => Host.Later(t, null, () => Host.Kill(obj), Host.Kind.Kill);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = Host.Copy(source, null, map, source.name + "(Clone)");
            // Every field, private and unserialized ones too, is copied to the clone, unlike
            // Unity, which copies serialized fields only.
            foreach (var pair in map.Where(p => p.Key is Component))
                Host.CopyFields(pair.Key, pair.Value, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Wake(copy);
            return (T)map[original];
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal GameObject up;
        internal readonly List<GameObject> kids = new List<GameObject>();
        internal bool self = true, prefab;
        /// <summary>
        /// Any string is taken as a tag, unlike Unity, which throws for a tag not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; internal set; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            Host.objects.Add(this);
            foreach (var type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(type);
        }

        public bool activeSelf => self;
        public bool activeInHierarchy => self && (up == null || up.activeInHierarchy);
        internal bool inScene => !destroyed && (up == null ? !prefab : up.inScene);

        public void SetActive(bool value)
        {
            if (self == value) return;
            self = value;
            Host.Wake(this);
        }

        public T GetComponent<T>() => (T)(object)components.FirstOrDefault(c => c is T);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Host.Wake(this);
            return component;
        }

        // Active objects only, the first made first.
        public static GameObject Find(string name) =>
            Host.objects.FirstOrDefault(g => g.name == name && g.inScene && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        /// <summary>
        /// A plain world rotation field, so a child does not turn with its parent here, unlike
        /// Unity.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        /// <summary>
        /// The world position is the parent's plus the local one, ignoring the parent's rotation
        /// and scale, unlike Unity, which applies both.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // Setting the parent keeps the world position, as Unity does.
        public Transform parent
        {
            get => gameObject.up?.transform;
            set
            {
                var world = position;
                gameObject.up?.kids.Remove(gameObject);
                gameObject.up = value?.gameObject;
                value?.gameObject.kids.Add(gameObject);
                position = world;
                Host.Wake(gameObject);
            }
        }

        public int childCount => gameObject.kids.Count;
        public Transform GetChild(int index) => gameObject.kids[index].transform;
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
        public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);
    }

    public class RectTransform : Transform
    {
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100f, 100f);
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
    }

    public class Behaviour : Component
    {
        internal bool on = true, awake, live, started;
        public bool enabled { get => on; set { on = value; Host.Refresh(this); } }
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs on scaled time, also while this component is disabled or its object inactive.
        public void Invoke(string methodName, float time) =>
            Host.Later(time, this, () => Host.Call(this, methodName), Host.Kind.Invoke);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // On an inactive object the routine is dropped silently, unlike Unity, which logs an
            // error and does not start it.
            Host.Step(this, routine);
            return new Coroutine();
        }
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The host's side of the engine: frames, messages and scene 0.</summary>
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static List<Behaviour> behaviours = new List<Behaviour>();
        static List<Timer> timers = new List<Timer>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;

        /// <summary>Builds scene 0; SceneManager.LoadScene(0) calls it.</summary>
        public static Action SceneBuilder;
        public static bool QuitRequested;

        internal enum Kind { Invoke, Routine, Kill }

        class Timer { public float at; public int frame; public Behaviour owner; public Action run; public Kind kind; }

        /// <summary>The objects of the scene, the first made first.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(g => g.inScene);

        /// <summary>A prefab: kept out of the scene, with no messages, until it is instantiated.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        /// <summary>The newest active object of that name, else of that tag.</summary>
        public static GameObject Find(string name)
        {
            var active = Objects.Where(g => g.activeInHierarchy).Reverse().ToList();
            return active.FirstOrDefault(g => g.name == name) ?? active.FirstOrDefault(g => g.tag == name);
        }

        /// <summary>Sends a message, as the touchscreen or physics would, to an active object's enabled scripts.</summary>
        public static void Send(GameObject target, string message, object argument = null)
        {
            if (target == null || !target.inScene || !target.activeInHierarchy) return;
            foreach (var b in target.components.OfType<Behaviour>().Where(b => b.live).ToList())
                Call(b, message, argument);
        }

        public static void LoadScene()
        {
            foreach (var g in objects.Where(g => g.up == null).ToList()) Kill(g);
            objects = new List<GameObject>();
            behaviours = new List<Behaviour>();
            timers = new List<Timer>();
            loading = true;
            SceneBuilder();
            loading = false;
            foreach (var g in objects.Where(g => g.up == null).ToList()) Wake(g);
        }

        public static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            // Start comes before the first Update, also for what a Start turns on.
            for (Behaviour b; (b = behaviours.FirstOrDefault(x => x.live && !x.started)) != null;)
            {
                b.started = true;
                Call(b, "Start");
            }
            Each("Update");
            for (Timer t; (t = timers.FirstOrDefault(x => x.kind != Kind.Kill && Due(x))) != null;)
            {
                timers.Remove(t);
                if (t.owner == null || !t.owner.destroyed) t.run();
            }
            Each("LateUpdate");
            var camera = Camera.main;
            if (camera != null) Send(camera.gameObject, "OnRenderImage", new[] { new RenderTexture(), new RenderTexture() });
            foreach (var t in timers.Where(x => x.kind == Kind.Kill && Due(x)).ToList())
            {
                timers.Remove(t);
                t.run();
            }
        }

        static bool Due(Timer t) => t.at <= Time.time && t.frame <= Time.frameCount;

        static void Each(string message)
        {
            foreach (var b in behaviours.ToList().Where(b => b.live && b.started)) Call(b, message);
        }

        internal static void Later(float time, Behaviour owner, Action run, Kind kind, bool nextFrame = false) =>
            timers.Add(new Timer { at = Time.time + time, frame = nextFrame ? Time.frameCount + 1 : 0, owner = owner, run = run, kind = kind });

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner.destroyed || !owner.gameObject.activeInHierarchy || !routine.MoveNext()) return;
            var wait = routine.Current as WaitForSeconds;
            Later(wait?.seconds ?? 0f, owner, () => Step(owner, routine), Kind.Routine, wait == null);
        }

        internal static void Call(Behaviour b, string message, object argument = null)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            var parameters = method.GetParameters().Length;
            try
            {
                method.Invoke(b, parameters == 0 ? null : parameters == 1 ? new[] { argument } : (object[])argument);
            }
            catch (TargetInvocationException e)
            {
                // Unity logs a script's exception and goes on with the next message.
                Debug.LogError(e.InnerException);
            }
        }

        // Awake once an object is first active in the scene, then OnEnable or OnDisable as it changes.
        internal static void Wake(GameObject g)
        {
            if (loading) return;
            foreach (var b in g.components.OfType<Behaviour>().ToList())
            {
                if (!b.awake && !b.destroyed && g.inScene && g.activeInHierarchy)
                {
                    b.awake = true;
                    behaviours.Add(b);
                    Call(b, "Awake");
                }
                Refresh(b);
            }
            foreach (var kid in g.kids.ToList()) Wake(kid);
        }

        internal static void Refresh(Behaviour b)
        {
            bool live = b.awake && b.on && !b.destroyed && b.gameObject.inScene && b.gameObject.activeInHierarchy;
            if (live == b.live) return;
            b.live = live;
            Call(b, live ? "OnEnable" : "OnDisable");
        }

        internal static void Kill(Object obj)
        {
            if (obj == null) return;
            if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                // A destroyed component gets OnDisable but no OnDestroy here, unlike Unity, which
                // calls OnDestroy on a script that was awake.
                if (c is Behaviour b) Refresh(b);
                return;
            }
            var g = (GameObject)obj;
            g.up?.kids.Remove(g);
            g.up = null;
            Bury(g);
        }

        static void Bury(GameObject g)
        {
            foreach (var kid in g.kids.ToList()) Bury(kid);
            g.destroyed = true;
            foreach (var c in g.components.ToList())
            {
                c.destroyed = true;
                if (c is Behaviour b)
                {
                    Refresh(b);
                    if (b.awake) Call(b, "OnDestroy");
                }
            }
            objects.Remove(g);
            behaviours.RemoveAll(b => b.gameObject == g);
            timers.RemoveAll(t => t.owner != null && t.owner.gameObject == g);
        }

        internal static GameObject Copy(GameObject source, GameObject parent, Dictionary<Object, Object> map, string name)
        {
            bool wasLoading = loading;
            loading = true;
            var copy = new GameObject(name) { tag = source.tag, layer = source.layer, self = source.self };
            if (parent != null)
            {
                copy.up = parent;
                parent.kids.Add(copy);
            }
            copy.components.Clear();
            foreach (var c in source.components)
            {
                var twin = (Component)Activator.CreateInstance(c.GetType());
                twin.gameObject = copy;
                copy.components.Add(twin);
                map[c] = twin;
            }
            copy.transform = (Transform)map[source.transform];
            map[source] = copy;
            foreach (var kid in source.kids) Copy(kid, copy, map, kid.name);
            loading = wasLoading;
            return copy;
        }

        // Field values are copied; a reference into the copied hierarchy, alone or in a list, points at the copy.
        internal static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (var type = from.GetType(); type != typeof(Component) && type != typeof(Behaviour); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    field.SetValue(to, Remap(field.GetValue(from), map));
            if (from is Behaviour b) ((Behaviour)to).on = b.on;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var twin) ? twin : o;
            if (!(value is IList list)) return value;
            var type = value.GetType();
            var copy = type.IsArray ? Array.CreateInstance(type.GetElementType(), list.Count) : (IList)Activator.CreateInstance(type);
            for (int i = 0; i < list.Count; i++)
                if (type.IsArray) copy[i] = Remap(list[i], map);
                else copy.Add(Remap(list[i], map));
            return copy;
        }
    }
}
