// Stand-in for the Unity engine's host: the frame loop that calls the scripts (Awake, OnEnable, Start,
// FixedUpdate, Update, LateUpdate, coroutines, Invoke, OnDisable, OnDestroy), plain physics, delayed destroys,
// Instantiate's cloning and scene loading. A program or test drives it with Host.Step / Host.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static List<GameObject> objects = new List<GameObject>();
        static List<(Object obj, float at)> pendingDestroys = new List<(Object, float)>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<InvokeEntry> invokes = new List<InvokeEntry>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        static string pendingScene;
        static float fixedAccumulator;
        static bool inFrame;

        /// <summary>Errors and exceptions the scripts logged since the last Reset.</summary>
        public static List<string> Errors { get; } = new List<string>();

        /// <summary>Clears every object, timer and static of the engine, as a new run of the player would.</summary>
        public static void Reset()
        {
            foreach (var g in objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
            objects.Clear(); pendingDestroys.Clear(); coroutines.Clear(); invokes.Clear(); contacts.Clear();
            sceneBuilders.Clear(); Errors.Clear(); Debug.Messages.Clear();
            pendingScene = null; fixedAccumulator = 0; inFrame = false;
            Time.ResetClock(); Input.ResetAll(); Resources.Clear();
            SceneManagement.SceneManager.activeName = "Main";
            AudioListener.pause = false; Application.isQuitting = false;
            EventSystems.EventSystem.current = null;
        }

        /// <summary>Runs frames of <paramref name="frameTime"/> seconds until <paramref name="seconds"/> have passed.</summary>
        public static void Step(float seconds, float frameTime = 1f / 60f)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / frameTime));
            for (int i = 0; i < frames; i++) Frame(frameTime);
        }

        /// <summary>One frame of the player loop.</summary>
        public static void Frame(float dt = 1f / 60f)
        {
            inFrame = true;
            Time.BeginFrame(dt);
            RunStarts();
            fixedAccumulator += Time.deltaTime;
            while (Time.fixedDeltaTime > 0 && fixedAccumulator >= Time.fixedDeltaTime)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixed = true;
                CallAll("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                Time.inFixed = false;
            }
            RunStarts();
            CallAll("Update");
            RunInvokes();
            RunCoroutines();
            CallAll("LateUpdate");
            foreach (var ps in Live<ParticleSystem>()) ps.Tick(Time.deltaTime);
            RunDestroys();
            Input.EndFrame();
            inFrame = false;
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadSceneNow(s); }
        }

        // ---------- registry and lifecycle ----------

        internal static void Register(GameObject g) => objects.Add(g);
        internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => !g.destroyed).ToArray();
        static IEnumerable<T> Live<T>() where T : Component =>
            SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToArray()).OfType<T>().Where(c => !c.destroyed);

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy) Activate(mb);
        }

        static void Activate(MonoBehaviour mb)
        {
            if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null, false); }
            if (mb.enabledFlag && !mb.onEnableDone && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.onEnableDone = true;
                Call(mb, "OnEnable", null, false);
            }
        }

        static void Deactivate(MonoBehaviour mb)
        {
            if (!mb.onEnableDone) return;
            mb.onEnableDone = false;
            Call(mb, "OnDisable", null, false);
        }

        internal static void ActiveChanged(GameObject g, bool wasActive)
        {
            bool now = g.activeInHierarchy;
            if (now == wasActive) return;
            foreach (var t in g.transform.Subtree().ToArray())
                foreach (var c in t.gameObject.components.ToArray())
                    if (c is MonoBehaviour mb)
                    {
                        if (now) Activate(mb);
                        else if (!t.gameObject.activeInHierarchy) { Deactivate(mb); StopCoroutines(mb, x => true); }
                    }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb)) return;
            if (b.enabledFlag) Activate(mb); else Deactivate(mb);
        }

        static void RunStarts()
        {
            foreach (var mb in Live<MonoBehaviour>().Where(m => m.enabledFlag && !m.started).ToArray())
            {
                if (mb.destroyed || !mb.isActiveAndEnabled || mb.started) continue;
                mb.started = true;
                Call(mb, "Start", null, false);
            }
        }

        static void CallAll(string message)
        {
            foreach (var mb in Live<MonoBehaviour>().ToArray())
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) Call(mb, message, null, false);
        }

        internal static MethodInfo FindMethod(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (Type x = t; x != null && m == null; x = x.BaseType)
                m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(k => k.Name == name && k.GetParameters().Length <= 1).OrderBy(k => k.GetParameters().Length).FirstOrDefault();
            return methods[(t, name)] = m;
        }

        /// <summary>Calls a script's message by name, as the engine does; an exception is logged and the frame goes on.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object arg, bool withArg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return false;
            try
            {
                var ps = m.GetParameters();
                object r = m.Invoke(mb, ps.Length == 1 ? new[] { withArg || arg != null ? arg : null } : null);
                // Any message that returns an IEnumerator becomes a coroutine here, Update
                // included, whereas Unity accepts a coroutine only from Start and certain event
                // messages, not from Update.
                if (r is IEnumerator e) StartCoroutine(mb, e, name);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            catch (ArgumentException ex) { Debug.LogException(ex); }
            return true;
        }

        // ---------- destroy ----------

        internal static void ScheduleDestroy(Object obj, float t) => pendingDestroys.Add((obj, Time.time + Math.Max(0, t)));

        static void RunDestroys()
        {
            var due = pendingDestroys.Where(p => p.at <= Time.time + 1e-6f).ToList();
            pendingDestroys.RemoveAll(p => p.at <= Time.time + 1e-6f);
            foreach (var p in due) if (p.obj) DestroyNow(p.obj);
        }

        internal static void DestroyNow(Object obj)
        {
            // A Transform passed here reaches the last branch and is only marked destroyed while
            // its object stays, whereas Unity refuses to destroy a Transform and logs an error.
            if (obj is GameObject g)
            {
                var all = g.transform.Subtree().Reverse().ToArray();
                foreach (var t in all)
                    foreach (var c in t.gameObject.components.ToArray()) DestroyComponent(c);
                foreach (var t in all) t.gameObject.destroyed = true;
                g.transform.parentT?.children.Remove(g.transform);
                g.transform.parentT = null;
                objects.RemoveAll(o => o.destroyed);
            }
            else if (obj is Component c && !(c is Transform)) { DestroyComponent(c); c.gameObject.components.Remove(c); }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                Deactivate(mb);
                if (mb.awoken) Call(mb, "OnDestroy", null, false);
                StopCoroutines(mb, x => true);
                invokes.RemoveAll(i => i.owner == mb);
            }
            c.destroyed = true;
        }

        // ---------- coroutines ----------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(owner, routine, methodName);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines.Where(c => c.owner == owner && which(c)).ToArray()) { c.done = true; coroutines.Remove(c); }
        }

        static void Advance(Coroutine c)
        {
            c.lastFrame = Time.frameCount;
            c.wait = null;
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); c.done = true; break; }
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.wait = y;
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                if (y is WaitForSecondsRealtime wr) c.resumeAt = Time.realtimeSinceStartup + wr.seconds;
                break;
            }
            if (c.done) coroutines.Remove(c);
        }

        static bool Ready(Coroutine c)
        {
            switch (c.wait)
            {
                case WaitForSeconds _: return Time.time >= c.resumeAt - 1e-6f;
                case WaitForSecondsRealtime _: return Time.realtimeSinceStartup >= c.resumeAt - 1e-6f;
                case Coroutine other: return other.done;
                default: return c.lastFrame < Time.frameCount;
            }
        }

        static void RunCoroutines()
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
                if (Ready(c)) Advance(c);
            }
        }

        // ---------- Invoke ----------

        class InvokeEntry { public MonoBehaviour owner; public string name; public float at, rate; }

        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate) =>
            invokes.Add(new InvokeEntry { owner = owner, name = name, at = Time.time + time, rate = rate });
        internal static void CancelInvoke(MonoBehaviour owner, string name) =>
            invokes.RemoveAll(i => i.owner == owner && (name == null || i.name == name));
        internal static bool IsInvoking(MonoBehaviour owner, string name) =>
            invokes.Any(i => i.owner == owner && (name == null || i.name == name));

        static void RunInvokes()
        {
            foreach (var i in invokes.Where(i => Time.time >= i.at - 1e-6f).OrderBy(i => i.at).ToArray())
            {
                if (!invokes.Contains(i)) continue;
                if (!i.owner) { invokes.Remove(i); continue; }
                if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
                if (i.owner.isActiveAndEnabled) Call(i.owner, i.name, null, false);
            }
        }

        // ---------- physics contacts ----------

        internal static void UpdateContacts()
        {
            var cols = Live<Collider>().Where(c => c.enabled).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Length; i++)
                for (int j = i + 1; j < cols.Length; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    // Only trigger pairs are tracked and only OnTriggerEnter and OnTriggerExit are
                    // sent, so unlike Unity no OnTriggerStay arrives during a lasting overlap and
                    // solid colliders get no OnCollision messages.
                    if (!(a.isTrigger || b.isTrigger)) continue;
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == null && rb == null || ra != null && ra == rb) continue;
                    if (a.Overlaps(b)) now.Add(Key(a, b));
                }
            foreach (var k in now.Where(k => !contacts.Contains(k)).ToArray())
            {
                if (!k.Item1 || !k.Item2) continue;
                Send(k.Item1, "OnTriggerEnter", k.Item2);
                Send(k.Item2, "OnTriggerEnter", k.Item1);
            }
            foreach (var k in contacts.Where(k => !now.Contains(k)).ToArray())
            {
                if (!k.Item1 || !k.Item2 || !k.Item1.gameObject.activeInHierarchy || !k.Item2.gameObject.activeInHierarchy) continue;
                Send(k.Item1, "OnTriggerExit", k.Item2);
                Send(k.Item2, "OnTriggerExit", k.Item1);
            }
            contacts = now;
        }

        static (Collider, Collider) Key(Collider a, Collider b) => a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);

        // To the collider's object and, as in the engine, to its Rigidbody's object when that is another.
        static void Send(Collider to, string message, Collider other)
        {
            if (!to || !other) return;
            Rigidbody body = to.attachedRigidbody;
            var targets = body != null && body.gameObject != to.gameObject ? new[] { to.gameObject, body.gameObject } : new[] { to.gameObject };
            // Disabled scripts are skipped here, whereas Unity also sends trigger messages to
            // disabled MonoBehaviours.
            foreach (var g in targets)
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour mb && mb.isActiveAndEnabled && !mb.destroyed) Call(mb, message, other, true);
        }

        // ---------- Instantiate ----------

        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original is Component oc ? oc.gameObject : original as GameObject;
            // Any other Object comes back as the same instance rather than a copy, unlike Unity's
            // Instantiate, which clones it.
            if (src == null) return original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(src, map);
            // Fields first, so the position and rotation given below are not overwritten by the original's.
            copy.name = src.name + "(Clone)";
            foreach (var pair in map.ToArray()) if (pair.Value is Component c) CopyFields(pair.Key, c, map);
            Transform t = copy.transform;
            if (parent != null)
            {
                t.parentT = parent; parent.children.Add(t);
                if (worldStays && !pos.HasValue) { t.position = src.transform.position; t.rotation = src.transform.rotation; }
            }
            else if (!pos.HasValue) { t.localPosition = src.transform.position; t.localRotation = src.transform.rotation; }
            if (pos.HasValue) t.position = pos.Value;
            if (rot.HasValue) t.rotation = rot.Value;
            foreach (var g in t.Subtree().Select(x => x.gameObject).ToArray()) objects.Add(g);
            if (copy.activeInHierarchy) ActiveChanged(copy, false);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, true) { tag = src.tag, layer = src.layer, activeSelfFlag = src.activeSelfFlag };
            g.isAsset = false;
            map[src] = g;
            if (src.transform.GetType() != typeof(Transform)) g.AddComponent(src.transform.GetType());
            map[src.transform] = g.transform;
            foreach (var c in src.components.Skip(1))
            {
                if (c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = g;
                g.components.Add(nc);
                map[c] = nc;
            }
            foreach (var child in src.transform.children)
            {
                GameObject cg = CloneTree(child.gameObject, map);
                cg.transform.parentT = g.transform;
                g.transform.children.Add(cg.transform);
            }
            return g;
        }

        static void CopyFields(Object from, Component to, Dictionary<Object, Object> map)
        {
            // Every field not marked NonSerialized is copied, private ones included, and the
            // enabled flag despite its mark; Unity copies only serialized fields and leaves the
            // others at their defaults in the clone.
            for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized || f.Name == nameof(Behaviour.enabledFlag)) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case Array a:
                    var na = (Array)a.Clone();
                    if (!a.GetType().GetElementType().IsValueType)
                        for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                    return na;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(Remap(x, map));
                    return nl;
                // Other references, such as dictionaries or plain class instances, stay shared
                // between the original and the clone, whereas Unity gives the clone its own copy
                // of serializable class fields and leaves the others unset.
                default: return v;
            }
        }

        /// <summary>A prefab: an object outside the scene that no frame runs, for Instantiate to copy.</summary>
        public static GameObject Prefab(string name, params Type[] components)
        {
            var g = new GameObject(name, true);
            foreach (var t in components) g.AddComponent(t);
            return g;
        }

        // ---------- scenes ----------

        /// <summary>Registers what loading a scene builds (the engine's scenes are not written).</summary>
        public static void RegisterScene(string name, Action build) => sceneBuilders[name] = build;

        internal static void LoadScene(string name)
        {
            if (inFrame) pendingScene = name; else LoadSceneNow(name);
        }

        static void LoadSceneNow(string name)
        {
            foreach (var g in SceneObjects().Where(g => g.transform.parent == null && !g.keepOnLoad).ToArray()) DestroyNow(g);
            pendingDestroys.RemoveAll(p => !p.obj);
            contacts.Clear();
            SceneManagement.SceneManager.activeName = name;
            // A name with no registered builder still clears the scene and becomes the active
            // name, leaving the scene empty; Unity instead logs an error for a scene it cannot
            // find and loads nothing.
            if (sceneBuilders.TryGetValue(name, out var build)) build();
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal IEnumerator Root;
        internal string MethodName;
        internal object wait;
        internal float resumeAt;
        internal int lastFrame;
        internal bool done;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner; Root = routine; MethodName = methodName; stack.Push(routine);
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float s) { seconds = s; } }
    public sealed class WaitForSecondsRealtime : YieldInstruction { internal float seconds; public WaitForSecondsRealtime(float s) { seconds = s; } }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
}
