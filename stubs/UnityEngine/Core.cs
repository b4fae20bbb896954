// Stand-in for the Unity engine (not Unity's code): objects, components, the hierarchy, messages
// by name, Awake/Start order, Find, deferred Destroy, Instantiate and the frame loop the game's
// scripts rely on. No rendering, physics simulation or animation clips.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        /// <summary>Takes effect at the end of the frame, or once t seconds of scaled time have passed.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            Host.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Host.Clone(original, position, rotation, true);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Host.Clone(original, Vector3.zero, Quaternion.identity, false);
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            var t = new Transform();
            t.gameObject = this;
            components.Add(t);
            Host.Register(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    if (!t.gameObject.active) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Only Awake is sent, and only on first activation; OnEnable and OnDisable are never
        /// called here, though Unity sends them whenever activation changes.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Host.AwakeHierarchy(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            Host.AwakeIfReady(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
            {
                if (!c.destroyed && c is T t) return t;
            }
            return default(T);
        }

        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

        /// <summary>
        /// Inactive children are searched too, whereas Unity's default overload skips components on
        /// inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            foreach (var go in Host.Hierarchy(this))
            {
                T t = go.GetComponent<T>();
                if (t != null) return t;
            }
            return default(T);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        /// <summary>Calls the method of that name, public or private, on every script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A method name that no script defines is silently ignored, whereas Unity's default
            // RequireReceiver option logs an error.
            foreach (var c in components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed) Host.Call(mb, methodName, value);
            }
        }

        /// <summary>Active objects only; a name with '/' is a path down the hierarchy.</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            foreach (var go in Host.objects.ToArray())
            {
                if (go.destroyed || go.name != parts[0] || !go.activeInHierarchy) continue;
                if (name.StartsWith("/") && go.transform.parent != null) continue;
                Transform t = go.transform;
                for (int i = 1; i < parts.Length && t != null; i++)
                {
                    t = t.children.FirstOrDefault(ch => !ch.destroyed && ch.name == parts[i] && ch.gameObject.activeInHierarchy);
                }
                if (t != null) return t.gameObject;
            }
            return null;
        }

        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.objects.Where(go => !go.destroyed && go.tag == tag && go.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] GameObject owner;

        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The coroutine starts even on an inactive object, whereas Unity refuses and logs an
            // error.
            var c = new Coroutine(this, routine);
            Host.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in Host.coroutines.Where(c => c.owner == this)) c.done = true;
        }

        /// <summary>Calls the method by name after time seconds, then every repeatRate seconds, in scaled time.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke() { Host.invokes.RemoveAll(i => i.owner == this); }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        object waitFor;
        int yieldFrame;
        float wakeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        internal bool Ready
        {
            get
            {
                if (waitFor is Coroutine inner) return inner.done;
                if (waitFor is WaitForSeconds) return Time.time >= wakeTime;
                return Time.frameCount > yieldFrame;
            }
        }

        internal void Step()
        {
            if (done) return;
            if (!routine.MoveNext()) { done = true; return; }
            waitFor = routine.Current;
            yieldFrame = Time.frameCount;
            if (waitFor is WaitForSeconds w) wakeTime = Time.time + w.seconds;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        Quaternion localRot = Quaternion.identity;
        public Quaternion localRotation { get { return localRot; } set { localRot = Quaternion.Normalize(value); } }
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value); }
        }

        /// <summary>
        /// World position and rotation are kept, but localScale is not adjusted for the new parent,
        /// whereas Unity keeps the world scale too.
        /// </summary>
        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            position = pos;
            rotation = rot;
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public void DetachChildren()
        {
            foreach (var c in children.ToArray()) c.parent = null;
        }

        public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
            set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 q = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parentT == null ? q : parentT.TransformPoint(q);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 q = parentT == null ? p : parentT.InverseTransformPoint(p);
            q = Quaternion.Inverse(localRotation) * (q - localPosition);
            return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
        }

        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        /// <summary>Where the game's log lines go; the console unless the host points it elsewhere.</summary>
        public static Action<string> logger = Console.WriteLine;
        public static void Log(object message) { logger?.Invoke(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// Warnings and errors go to the same logger as plain messages, with no severity or stack
        /// trace.
        /// </summary>
        public static void LogWarning(object message) { Log(message); }
        public static void LogError(object message) { Log(message); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    /// <summary>
    /// The host's side of the engine: builds a scene, keeps prefabs outside it, runs frames and
    /// records what Unity offers no getter for. The example and the tests drive the game through it.
    /// </summary>
    public static class Host
    {
        public static float frameTime = 1f / 60f;
        /// <summary>Builds the named scene when a level is loaded; the host supplies it.</summary>
        public static Action<string> levelBuilder;
        /// <summary>Every clip played, one-shot or at a point, in order.</summary>
        public static readonly List<AudioClip> clipsPlayed = new List<AudioClip>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static string pendingLevel;
        static bool building;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float next;
            public float rate;
        }

        /// <summary>Runs build as a scene's construction: Awake reaches every object afterwards, before any Start.</summary>
        public static void Build(Action build)
        {
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (var go in objects.ToArray())
            {
                if (go.activeInHierarchy) AwakeObject(go);
            }
        }

        /// <summary>Takes an object and its children out of the scene, as a prefab asset.</summary>
        public static T MakePrefab<T>(T obj) where T : Object
        {
            GameObject root = obj is Component c ? c.gameObject : (GameObject)(Object)obj;
            foreach (var go in Hierarchy(root))
            {
                go.isPrefab = true;
                objects.Remove(go);
            }
            return obj;
        }

        /// <summary>Unloads everything and resets time, as a fresh start of the program.</summary>
        public static void Reset()
        {
            foreach (var go in objects) go.destroyed = true;
            objects.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            loads.Clear();
            clipsPlayed.Clear();
            pendingLevel = null;
            levelBuilder = null;
            DG.Tweening.DOTween.KillAllInternal();
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
            Time.time = Time.unscaledTime = 0;
            Time.frameCount = 0;
            Application.loadedLevelName = string.Empty;
            Input.Reset();
            Screen.Reset();
            QualitySettings.level = 0;
            Social.Active = null;
            GooglePlayGames.PlayGamesPlatform.ResetInternal();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        /// <summary>Runs frames until seconds of real (unscaled) time have passed.</summary>
        public static void RunFor(float seconds)
        {
            Frames(Math.Max(1, (int)Math.Ceiling(seconds / frameTime - 1e-4)));
        }

        public static void Frame()
        {
            Time.unscaledDeltaTime = frameTime;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += frameTime;
            Time.frameCount++;
            foreach (var mb in Scripts())
            {
                if (mb.awoken && !mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    Call(mb, "Start", null);
                }
            }
            // FixedUpdate runs exactly once per frame whatever fixedDeltaTime is, whereas Unity
            // runs it zero or more times per frame to keep a fixed step.
            Broadcast("FixedUpdate");
            Broadcast("Update");
            foreach (var inv in invokes.ToArray())
            {
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (Time.time >= inv.next && inv.owner.isActiveAndEnabled)
                {
                    inv.next += inv.rate;
                    Call(inv.owner, inv.method, null);
                }
            }
            foreach (var c in coroutines.ToArray())
            {
                // When an object is deactivated, its coroutines pause here and resume on
                // reactivation, whereas Unity stops them for good.
                if (c.owner.destroyed) c.done = true;
                if (!c.done && c.Ready && c.owner.gameObject.activeInHierarchy) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
            DG.Tweening.DOTween.UpdateInternal(Time.deltaTime);
            Broadcast("LateUpdate");
            // Animators advance after LateUpdate here, whereas Unity evaluates animation between
            // Update and LateUpdate, so LateUpdate sees the previous frame's normalizedTime.
            foreach (var go in objects.ToArray())
            {
                foreach (var a in go.GetComponents<Animator>()) a.Advance();
            }
            Input.EndFrame();
            EndFrame();
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            return objects.ToArray().SelectMany(go => go.components.ToArray()).OfType<MonoBehaviour>();
        }

        static void Broadcast(string message)
        {
            foreach (var mb in Scripts())
            {
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) Call(mb, message, null);
            }
        }

        static void EndFrame()
        {
            foreach (var entry in destroyQueue.ToArray())
            {
                if (entry.Value > Time.time + 1e-6f) continue;
                destroyQueue.Remove(entry);
                DestroyNow(entry.Key);
            }
            foreach (var op in loads.ToArray())
            {
                if (op.progress < 0.9f) { op.progress = 0.9f; continue; }
                if (!op.allowSceneActivation) continue;
                loads.Remove(op);
                op.progress = 1f;
                op.isDone = true;
                pendingLevel = op.level;
            }
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                foreach (var go in objects) go.destroyed = true;
                objects.Clear();
                destroyQueue.Clear();
                coroutines.Clear();
                invokes.Clear();
                DG.Tweening.DOTween.KillAllInternal();
                Application.loadedLevelName = level;
                if (levelBuilder != null) Build(() => levelBuilder(level));
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var g in Hierarchy(go))
                {
                    g.destroyed = true;
                    foreach (var c in g.components) c.destroyed = true;
                    objects.Remove(g);
                }
                go.transform.parentT?.children.Remove(go.transform);
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        internal static IEnumerable<GameObject> Hierarchy(GameObject root)
        {
            yield return root;
            foreach (var child in root.transform.children.ToArray())
            {
                foreach (var g in Hierarchy(child.gameObject)) yield return g;
            }
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void AwakeIfReady(Component c)
        {
            if (!building && c is MonoBehaviour mb && !c.gameObject.isPrefab && c.gameObject.activeInHierarchy)
            {
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
        }

        internal static void AwakeHierarchy(GameObject go)
        {
            if (building || go.isPrefab) return;
            foreach (var g in Hierarchy(go))
            {
                if (g.activeInHierarchy) AwakeObject(g);
            }
        }

        static void AwakeObject(GameObject go)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.awoken || mb.destroyed) continue;
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
        }

        /// <summary>Finds a method by name on the script's type, private ones too, as Unity's messages do.</summary>
        internal static void Call(MonoBehaviour mb, string name, object arg)
        {
            Type type = mb.GetType();
            string key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1)
                        .OrderBy(x => x.GetParameters().Length == (arg == null ? 0 : 1) ? 0 : 1)
                        .FirstOrDefault();
                }
                methods[key] = m;
            }
            if (m == null) return;
            object[] args = m.GetParameters().Length == 1 ? new[] { arg } : null;
            // An exception from a script propagates out of Frame and skips the rest of that frame,
            // whereas Unity logs it and carries on with the other scripts.
            try
            {
                object result = m.Invoke(mb, args);
                if (result is IEnumerator routine) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>Clones the hierarchy with its components' fields; references inside it point at the clones.</summary>
        internal static Object Clone(Object original, Vector3 position, Quaternion rotation, bool place)
        {
            if (original is null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject root = original is Component oc ? oc.gameObject : original as GameObject;
            if (root == null) throw new ArgumentException("Only GameObjects and components can be instantiated here.");
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy;
            try
            {
                copy = CloneObject(root, null, map);
                foreach (var pair in map)
                {
                    if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
                }
            }
            finally { building = wasBuilding; }
            copy.name = root.name + "(Clone)";
            if (place)
            {
                copy.transform.position = position;
                copy.transform.rotation = rotation;
            }
            AwakeHierarchy(copy);
            return map[original];
        }

        static GameObject CloneObject(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.SetActive(src.activeSelf);
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.parentT = parent;
            parent?.children.Add(go.transform);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(nc);
                map[c] = nc;
            }
            foreach (var child in src.transform.children) CloneObject(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private fields are copied even without SerializeField, and so are
                    // dictionaries, whereas Unity's serializer leaves such fields as a fresh
                    // instance sets them.
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object c) ? c : o;
            if (value is Array arr)
            {
                var copy = (Array)arr.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IDictionary dict && value.GetType().IsGenericType)
            {
                var copy = (IDictionary)Activator.CreateInstance(value.GetType());
                foreach (DictionaryEntry e in dict) copy.Add(e.Key, Remap(e.Value, map));
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}
