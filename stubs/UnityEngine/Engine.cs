// Stand-in for the Unity engine's player loop: the one world of objects, scene and prefab
// registration, the message lifecycle, coroutines, delayed destroys and the frame order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static List<GameObject> live = new List<GameObject>();
        static List<GameObject> pendingAwake = new List<GameObject>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        static Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
        static Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static List<Func<bool>> tickers = new List<Func<bool>>();
        static int building;
        static bool templateMode;
        static string pendingScene;
        internal static string activeScene = "";
        internal static int frameCount;

        public static void RegisterScene(string name, Action builder) { sceneBuilders[name] = builder; }
        public static void RegisterPrefab(string path, Func<GameObject> builder) { prefabBuilders[path] = builder; templates.Remove(path); }

        /// <summary>Destroys every object and pending work, so a new game can start in the same process.</summary>
        public static void Reset()
        {
            foreach (GameObject go in live.ToArray()) Kill(go, false);
            live.Clear(); pendingAwake.Clear(); coroutines.Clear(); destroyQueue.Clear();
            tickers.Clear(); templates.Clear();
            Physics.Clear();
            pendingScene = null; activeScene = ""; building = 0;
            Input.Clear();
        }

        internal static IEnumerable<GameObject> Live() { return live; }
        public static GameObject[] Objects() { return live.Where(g => !g.destroyed).ToArray(); }

        internal static GameObject Template(string path)
        {
            GameObject t;
            if (templates.TryGetValue(path, out t)) return t;
            Func<GameObject> build;
            if (!prefabBuilders.TryGetValue(path, out build)) return null;
            bool was = templateMode;
            templateMode = true;
            try { t = build(); } finally { templateMode = was; }
            templates[path] = t;
            return t;
        }

        internal static void Register(GameObject go)
        {
            if (templateMode) { go.isTemplate = true; return; }
            live.Add(go);
            if (building > 0) pendingAwake.Add(go);
        }

        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || c.gameObject.isTemplate || building > 0) return;
            if (c.gameObject.activeInHierarchy) Awaken(mb);
        }

        internal static void Activated(GameObject go)
        {
            if (go.isTemplate || building > 0) return;
            foreach (GameObject g in Tree(go))
            {
                if (!g.activeInHierarchy) continue;
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!mb.awoken) Awaken(mb);
                    else if (mb.enabled) Send(mb, "OnEnable");
                }
            }
        }

        static void Awaken(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Send(mb, "Awake");
            if (mb.enabled && !mb.destroyed) Send(mb, "OnEnable");
        }

        static void AwakePending()
        {
            while (pendingAwake.Count > 0)
            {
                var list = pendingAwake.ToArray();
                pendingAwake.Clear();
                foreach (GameObject go in list)
                    if (!go.destroyed && go.activeInHierarchy)
                        foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) Awaken(mb);
            }
        }

        internal static List<GameObject> Tree(GameObject root)
        {
            var list = new List<GameObject>();
            var stack = new Stack<Transform>();
            stack.Push(root.transform);
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                list.Add(t.gameObject);
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
            return list;
        }

        /// <summary>Runs a scene builder: Awake waits until it returns, as in a loaded scene.</summary>
        static void Build(Action builder)
        {
            building++;
            try { builder(); } finally { building--; }
            if (building == 0) AwakePending();
        }

        internal static void KeepOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.keepOnLoad = true;
        }

        internal static void LoadScene(string name) { pendingScene = name; }

        // ---- destroy ----
        internal static void QueueDestroy(Object obj, float t) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        static void Kill(Object obj, bool notify)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                // Destroying a Transform here takes down its whole GameObject, while Unity refuses
                // to destroy a Transform and logs an error.
                if (c is Transform) { Kill(c.gameObject, notify); return; }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (notify && c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
                return;
            }
            foreach (GameObject g in Tree(go))
            {
                if (notify) foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray()) if (mb.awoken) Send(mb, "OnDestroy");
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
                live.Remove(g);
            }
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }

        // ---- instantiate ----
        internal static Object Instantiate(Object original)
        {
            GameObject src = original as GameObject;
            // Only a GameObject can be cloned here, while Unity's Instantiate also takes a
            // component and returns the clone's matching component.
            if (src == null) throw new ArgumentException("Instantiate takes a GameObject here");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            List<GameObject> tree = Tree(src);
            foreach (GameObject g in tree)
            {
                GameObject copy = new GameObject(true);
                copy.name = g == src ? g.name + "(Clone)" : g.name;
                copy.tag = g.tag; copy.layer = g.layer;
                copy.active = g.activeSelf;
                map[g] = copy;
                foreach (Component c in g.components)
                {
                    Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                    cc.gameObject = copy;
                    copy.components.Add(cc);
                    map[c] = cc;
                    pairs.Add(new KeyValuePair<Component, Component>(c, cc));
                }
            }
            foreach (GameObject g in tree)
            {
                Transform ct = ((GameObject)map[g]).transform;
                if (g != src) { ct.parentTransform = ((GameObject)map[g.transform.parent.gameObject]).transform; ct.parentTransform.children.Add(ct); }
            }
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            GameObject root = (GameObject)map[src];
            root.transform.localPosition = src.transform.position;
            root.transform.localRotation = src.transform.rotation;
            foreach (GameObject g in Tree(root)) Register(g);
            if (building == 0 && root.activeInHierarchy) Activated(root);
            return root;
        }

        /// <summary>Copies the serialized fields, from the object's own type down to (not into) the engine's Object.</summary>
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            // Private fields without SerializeField are copied too, because only NonSerialized
            // ones are skipped, while Unity's Instantiate copies only serialized fields and leaves
            // the rest as a new instance sets them.
            for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized) f.SetValue(to, Clone(f.GetValue(from), map));
        }

        static object Clone(object v, Dictionary<object, object> map)
        {
            // Delegates pass to the clone as the same instance, which Unity's Instantiate does not
            // carry over.
            if (v == null || v is string || v.GetType().IsValueType || v is Delegate) return v;
            object mapped;
            if (map.TryGetValue(v, out mapped)) return mapped;
            if (v is Object) return v;
            if (v is Array a)
            {
                Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(Clone(a.GetValue(i), map), i);
                return na;
            }
            Type type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList nl = (IList)Activator.CreateInstance(type);
                foreach (object o in (IList)v) nl.Add(Clone(o, map));
                return nl;
            }
            if (type.IsSerializable || v is Events.UnityEventBase || v is Events.PersistentCall)
            {
                object n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                map[v] = n;
                CopyFields(v, n, map);
                return n;
            }
            return v;
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + ":" + name + ":" + argCount;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount);
            methods[key] = m;
            return m;
        }

        /// <summary>Calls a message by name if the behaviour has it; an exception is logged and the frame goes on.</summary>
        public static bool Send(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
            if (m == null)
            {
                if (args.Length == 1) m = FindMethod(mb.GetType(), name, 0);
                if (m == null) return false;
                args = new object[0];
            }
            try
            {
                object r = m.Invoke(mb, args);
                if (r is IEnumerator e) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
            catch (ArgumentException ex) { Debug.LogException(ex); }
            return true;
        }

        internal static void SendMessage(GameObject go, string name, object value)
        {
            bool found = false;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                found |= value == null ? Send(mb, name) : Send(mb, name, value);
            if (!found) Debug.LogError("SendMessage " + name + " has no receiver on " + go.name);
        }

        static void Broadcast(GameObject go, string name, object arg)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                if (!mb.destroyed && mb.enabled) { if (arg == null) Send(mb, name); else Send(mb, name, arg); }
        }

        /// <summary>Sends a message to every enabled behaviour of every active object.</summary>
        public static void SendToAll(string name, object arg)
        {
            foreach (GameObject go in live.ToArray()) if (!go.destroyed && go.activeInHierarchy) Broadcast(go, name, arg);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine, steppedFrame = frameCount };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static bool OwnerGone(Coroutine co)
        {
            return !ReferenceEquals(co.owner, null) && (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy);
        }

        static void Step(Coroutine co)
        {
            if (co.done) return;
            if (OwnerGone(co)) { Finish(co); return; }
            co.steppedFrame = frameCount;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception ex) { Debug.LogException(ex); more = false; }
            if (!more) { Finish(co); return; }
            object y = co.routine.Current;
            co.waitingOn = y;
            if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
            if (y is Coroutine inner)
            {
                if (inner.done) co.waitingOn = null;
                else inner.waiters.Add(co);
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            foreach (Coroutine w in co.waiters.ToArray()) if (!w.done && w.waitingOn == co) Step(w);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (OwnerGone(co)) { Finish(co); continue; }
                if (co.steppedFrame == frameCount && !endOfFrame) continue;
                object y = co.waitingOn;
                bool ready = endOfFrame ? y is WaitForEndOfFrame
                    : (y is WaitForSeconds ? Time.time >= co.resumeAt - 1e-4f : !(y is WaitForEndOfFrame) && !(y is Coroutine));
                if (ready) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---- the frame ----
        /// <summary>Runs one frame; input handlers (the event system's clicks) run after the Starts, before the Updates.</summary>
        public static void Frame(Action input = null)
        {
            frameCount++;
            Time.time += Time.deltaTime;
            // pending Starts
            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (GameObject go in live.ToArray())
                {
                    if (go.destroyed || !go.activeInHierarchy) continue;
                    foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                        if (mb.awoken && mb.enabled && !mb.started && !mb.destroyed) { mb.started = true; any = true; Send(mb, "Start"); }
                }
                if (!any) break;
            }
            if (input != null) input();
            foreach (GameObject go in live.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                    if (mb.started && mb.enabled && !mb.destroyed && go.activeInHierarchy) Send(mb, "Update");
            }
            foreach (Func<bool> tick in tickers.ToArray())
            {
                bool keep;
                try { keep = tick(); } catch (Exception ex) { Debug.LogException(ex); keep = true; }
                if (!keep) tickers.Remove(tick);
            }
            RunCoroutines(false);
            // Trigger messages go out here, after Update and the coroutines, while Unity sends
            // them in its physics step before Update.
            Physics.Triggers(Broadcast);
            Physics.Visibility(Broadcast);
            foreach (GameObject go in live.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Animator a in go.components.OfType<Animator>().ToArray()) a.Play();
            RunCoroutines(true);
            foreach (var d in destroyQueue.ToArray())
                if (d.Value <= Time.time + 1e-4f) { destroyQueue.Remove(d); Kill(d.Key, true); }
            Input.EndFrame();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                foreach (GameObject go in live.ToArray())
                    if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) Kill(go, true);
                activeScene = name;
                Action builder;
                if (sceneBuilders.TryGetValue(name, out builder)) Build(builder);
                else Debug.LogError("Scene '" + name + "' couldn't be loaded");
            }
        }
    }
}
