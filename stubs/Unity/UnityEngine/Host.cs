// The host's part of the Unity stand-in: the player loop (life cycle, coroutines, Invoke, destruction), scene roots, input injection.
using System;
using System.Linq;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Host
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeTimer> invokes = new List<InvokeTimer>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly ConcurrentQueue<Action> mainThread = new ConcurrentQueue<Action>();
        static float fixedAccumulator;
        static string resourcesRoot, prefsFolder;

        internal sealed class InvokeTimer { public MonoBehaviour owner; public string method; public float at; }

        public static event Action FrameHooks;

        public static string ResourcesRoot
        {
            get
            {
                if (resourcesRoot == null)
                {
                    resourcesRoot = Environment.GetEnvironmentVariable("UNITY_RESOURCES_DIR");
                    if (string.IsNullOrEmpty(resourcesRoot))
                        resourcesRoot = FindUp(Directory.GetCurrentDirectory()) ?? FindUp(AppContext.BaseDirectory) ?? Path.Combine(Directory.GetCurrentDirectory(), "Resources");
                }
                return resourcesRoot;
            }
            set { resourcesRoot = value; Resources.ClearCache(); }
        }

        static string FindUp(string dir)
        {
            for (var d = new DirectoryInfo(dir); d != null; d = d.Parent)
            {
                var p = Path.Combine(d.FullName, "src", "Resources");
                if (Directory.Exists(p)) return p;
            }
            return null;
        }

        public static string PrefsFolder
        {
            get
            {
                if (prefsFolder == null)
                {
                    prefsFolder = Environment.GetEnvironmentVariable("UNITY_PREFS_DIR");
                    if (string.IsNullOrEmpty(prefsFolder)) prefsFolder = Application.persistentDataPath;
                }
                return prefsFolder;
            }
            set { prefsFolder = value; PlayerPrefs.Reload(); }
        }

        public static void RunMainThread(Action a) { mainThread.Enqueue(a); }

        public static void Run(float seconds, float deltaTime = 1f / 30f)
        {
            float end = Time.unscaledTime + seconds;
            while (Time.unscaledTime < end - deltaTime * 0.001f) Frame(deltaTime);
        }

        // One player-loop frame.
        public static void Frame(float deltaTime = 1f / 30f)
        {
            Time.Advance(deltaTime);
            Input.BeginFrame();
            Action a;
            while (mainThread.TryDequeue(out a)) Guard(a);

            foreach (var mb in pendingStart.ToArray())
            {
                if (mb.destroyed) { pendingStart.Remove(mb); continue; }
                if (!mb.enabledValue || !mb.gameObject.IsLive) continue;
                pendingStart.Remove(mb);
                mb.startQueued = false;
                mb.started = true;
                Call(mb, mb.messages.Start, null);
            }

            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                foreach (var mb in behaviours.ToArray())
                    if (mb.fixedUpdateCall != null && Runs(mb)) Guard(mb.fixedUpdateCall);
            }
            foreach (var mb in behaviours.ToArray())
                if (mb.updateCall != null && Runs(mb)) Guard(mb.updateCall);

            StepCoroutines(false);

            foreach (var t in invokes.ToArray())
            {
                if (t.at > Time.time) continue;
                invokes.Remove(t);
                if (t.owner.destroyed) continue;
                var m = Messages.FindByName(t.owner.GetType(), t.method);
                if (m != null && m.GetParameters().Length == 0) Call(t.owner, m, null);
                else Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
            }

            var hooks = FrameHooks;
            if (hooks != null)
                foreach (Action h in hooks.GetInvocationList()) Guard(h);

            StepCoroutines(true);

            foreach (var p in pendingDestroy.ToArray())
                if (p.Value <= Time.time)
                {
                    pendingDestroy.Remove(p);
                    if (!p.Key.destroyed) DestroyNow(p.Key);
                }
            behaviours.RemoveAll(b => b.destroyed);
            coroutines.RemoveAll(c => c.done);
        }

        static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.started && mb.enabledValue && mb.gameObject.IsLive; }

        // Destroys every object and clears the loop's state, for a fresh scene.
        public static void Reset()
        {
            foreach (var go in roots.ToArray()) if (!go.destroyed) DestroyNow(go);
            roots.Clear();
            behaviours.Clear();
            pendingStart.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingDestroy.Clear();
            Action a;
            while (mainThread.TryDequeue(out a)) { }
            fixedAccumulator = 0f;
            Time.ResetClock();
            Input.ResetState();
        }

        // Object by hierarchy path "Root/Child/Grandchild" (active or not); a bare name is searched anywhere.
        public static GameObject FindPath(string path)
        {
            if (path.Contains("/"))
            {
                // The first name is a root, or else any object of that name (e.g. the UI root inside the scene's root).
                // Of several objects of that first name (pooled copies) the one in use (active) is meant, else the first.
                var parts = path.TrimStart('/').Split(new[] { '/' }, 2);
                GameObject first = null;
                foreach (var root in roots.ToArray().Concat(AllSceneObjects()))
                    if (!root.destroyed && root.name == parts[0])
                    {
                        var t = parts.Length > 1 ? root.transform.Find(parts[1], false) : root.transform;
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                        if (t != null && first == null) first = t.gameObject;
                    }
                return first;
            }
            foreach (var go in AllSceneObjects())
                if (go.name == path) return go;
            return null;
        }

        // Marks an object and its children as placeholders (built by the host for an unwritten scene or prefab).
        public static void MarkPlaceholder(GameObject go)
        {
            go.placeholder = true;
            foreach (var child in go.transform.children) MarkPlaceholder(child.gameObject);
        }

        // Sends OnApplicationPause / OnApplicationFocus / OnApplicationQuit to the live behaviours.
        public static void ApplicationPause(bool paused) { Broadcast(m => m.OnApplicationPause, paused); }

        public static void ApplicationFocus(bool focused) { Broadcast(m => m.OnApplicationFocus, focused); }

        public static void ApplicationQuit() { Broadcast(m => m.OnApplicationQuit, null); PlayerPrefs.Save(); }

        static void Broadcast(Func<Messages, MethodInfo> pick, object arg)
        {
            foreach (var mb in behaviours.ToArray())
            {
                if (mb.destroyed || !mb.gameObject.IsLive) continue;
                var m = pick(mb.messages);
                if (m != null) Call(mb, m, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
        }

        public static void TouchDown(int fingerId, Vector2 screenPos) { Input.Queue(fingerId, 0, screenPos); }

        public static void TouchMove(int fingerId, Vector2 screenPos) { Input.Queue(fingerId, 1, screenPos); }

        public static void TouchUp(int fingerId) { Input.Queue(fingerId, 2, default(Vector2)); }

        internal static IEnumerable<GameObject> AllSceneObjects()
        {
            var stack = new Stack<Transform>();
            for (int i = roots.Count - 1; i >= 0; i--) stack.Push(roots[i].transform);
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                if (t.destroyed) continue;
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        internal static IEnumerable<Component> LiveComponents()
        {
            foreach (var go in new List<GameObject>(AllSceneObjects()))
                if (go.IsLive)
                    foreach (var c in go.components.ToArray())
                        if (!c.destroyed) yield return c;
        }

        // --- life cycle ---

        internal static void Added(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null) return;
            mb.messages = Messages.For(mb.GetType());
            if (mb.messages.Update != null) mb.updateCall = (Action)mb.messages.Update.CreateDelegate(typeof(Action), mb);
            if (mb.messages.FixedUpdate != null) mb.fixedUpdateCall = (Action)mb.messages.FixedUpdate.CreateDelegate(typeof(Action), mb);
            behaviours.Add(mb);
            if (mb.gameObject.IsLive) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, mb.messages.Awake, null);
            }
            if (!mb.destroyed && mb.enabledValue && !mb.enableCalled && mb.gameObject.IsLive) Enable(mb);
        }

        static void Enable(MonoBehaviour mb)
        {
            mb.enableCalled = true;
            Call(mb, mb.messages.OnEnable, null);
            if (!mb.started && !mb.startQueued) { mb.startQueued = true; pendingStart.Add(mb); }
        }

        static void Disable(MonoBehaviour mb, bool stopCoroutines)
        {
            mb.enableCalled = false;
            if (stopCoroutines) StopCoroutines(mb, c => true);
            Call(mb, mb.messages.OnDisable, null);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            var mb = b as MonoBehaviour;
            if (mb == null || mb.destroyed || mb.messages == null || !mb.awoken || !mb.gameObject.IsLive) return;
            if (mb.enabledValue && !mb.enableCalled) Enable(mb);
            else if (!mb.enabledValue && mb.enableCalled) Disable(mb, false);
        }

        // Called after a change of activeSelf or of the parent: wakes or disables the subtree.
        internal static void ActivityChanged(GameObject go, bool wasLive)
        {
            bool now = go.IsLive;
            if (now == wasLive) return;
            Walk(go, now, true);
        }

        // The root's own activeSelf is the change itself; below it, inactive objects are not affected.
        static void Walk(GameObject go, bool becameLive, bool root)
        {
            if (go.destroyed || (!root && !go.activeSelfValue)) return;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && mb.messages != null)
                {
                    if (becameLive) { if (go.IsLive) Wake(mb); }
                    else if (mb.enableCalled) Disable(mb, true);
                }
                else if (c is Animator animator && becameLive && go.IsLive && animator.enabled) animator.Fire("Entry");
            foreach (var child in go.transform.children.ToArray()) Walk(child.gameObject, becameLive, false);
        }

        internal static void QueueDestroy(Object obj, float delay) { pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            var go = obj as GameObject;
            if (go != null)
            {
                if (go.IsLive) Walk(go, false, true);
                DestroyTree(go);
                var parent = go.transform.parentValue;
                if (parent != null) parent.children.Remove(go.transform);
                else roots.Remove(go);
                return;
            }
            var c = obj as Component;
            if (c != null)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
                return;
            }
            obj.destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
            foreach (var c in go.components.ToArray()) DestroyComponent(c);
            go.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb != null && mb.messages != null)
            {
                if (mb.enableCalled) Disable(mb, true);
                StopCoroutines(mb, x => true);
                invokes.RemoveAll(i => i.owner == mb);
                if (mb.awoken) Call(mb, mb.messages.OnDestroy, null);
            }
            c.destroyed = true;
        }

        // --- coroutines ---

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            // A null routine gives null in this stub, unlike Unity, which throws a
            // NullReferenceException.
            if (routine == null) return null;
            if (owner.destroyed || !owner.gameObject.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (var co in coroutines)
                if (co.owner == owner && !co.done && which(co)) co.done = true;
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed) { co.done = true; continue; }
                if (!co.owner.gameObject.IsLive) continue;
                if (Ready(co, endOfFrame)) Step(co);
            }
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            var w = co.wait;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || co.lastStepFrame == Time.frameCount) return false;
            if (w is WaitForSeconds) return Time.time >= co.resumeAt;
            if (w is WWW www) www.WaitBriefly();
            if (w is CustomYieldInstruction cy) return !cy.keepWaiting;
            if (w is AsyncOperation op) return op.isDone;
            if (w is Coroutine other) return other.done;
            return true;
        }

        static void Step(Coroutine co)
        {
            co.lastStepFrame = Time.frameCount;
            co.wait = null;
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { co.done = true; Debug.LogException(e); return; }
                if (co.done) return;
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { co.stack.Push(nested); continue; }
                co.wait = y;
                if (y is WaitForSeconds ws) co.resumeAt = Time.time + ws.seconds;
                return;
            }
        }

        // --- calls into game code: exceptions are logged and the loop goes on, as in Unity ---

        internal static void Call(object target, MethodInfo m, object[] args)
        {
            if (m == null) return;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
        }

        static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
