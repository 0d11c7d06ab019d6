// Stand-in for Unity's API (UnityEngine), not Unity: the frame loop, coroutines and the host's controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static float frameTime = 0.02f;
        public static string scene;
        public static bool quitRequested;
        public static Vector3 mousePosition;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> dead = new List<Object>();
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>();
        internal static HashSet<int> mouseDown = new HashSet<int>(), mouseUp = new HashSet<int>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static string nextScene;
        internal static int frame;
        internal static double clock, realClock;
        static readonly Dictionary<(Type, string), MethodInfo> msgs = new Dictionary<(Type, string), MethodInfo>();

        public static void KeyDown(KeyCode k) { keysDown.Add(k); keysHeld.Add(k); }
        public static void MouseDown(int button) => mouseDown.Add(button);
        public static void MouseUp(int button) => mouseUp.Add(button);
        public static void Axis(string name, float v) => axes[name] = v;

        public static void SetAsset(string path, Object o)
        {
            assets[path] = o;
            if (o is GameObject g) MakeAsset(g);
        }
        static void MakeAsset(GameObject g)
        {
            g.asset = true; objects.Remove(g);
            foreach (var k in g.tf.kids) MakeAsset(k.go);
        }

        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

        public static void Frame()
        {
            frame++;
            var all = new List<Component>();
            foreach (var g in objects) all.AddRange(g.comps);
            foreach (var c in all)
                if (c is MonoBehaviour m && !m.started && Live(m))
                {
                    if (!m.awoken) { m.awoken = true; Call(m, "Awake"); }
                    m.started = true; Call(m, "Start");
                }
            // Update and FixedUpdate each run once per frame, Update first, unlike Unity, which
            // runs FixedUpdate on its own fixed time step, zero or more times per frame, before
            // Update.
            foreach (var n in new[] { "Update", "FixedUpdate" })
                foreach (var c in all) if (c is MonoBehaviour m && m.started && Live(m)) Call(m, n);
            foreach (var c in all) if (Live(c)) c.EngineTick();
            foreach (var c in all) if (c is MonoBehaviour m && m.started && Live(m)) Call(m, "LateUpdate");
            // Coroutines resume after LateUpdate here, whereas Unity resumes those waiting on null
            // or WaitForSeconds after Update and before LateUpdate.
            foreach (var r in routines.ToArray())
            {
                if (r.done) continue;
                if (r.owner == null || !r.owner.go.activeInHierarchy) r.done = true;
                else if (r.Ready()) r.Step();
            }
            clock += Time.deltaTime; realClock += frameTime;
            // Held keys are cleared every frame as well, so Input.GetKey is true only in the frame
            // of Engine.KeyDown, unlike Unity, where it stays true while the key is held.
            keysDown.Clear(); keysHeld.Clear(); mouseDown.Clear(); mouseUp.Clear(); axes.Clear();
            Sweep();
            if (nextScene == null) return;
            var s = nextScene;
            nextScene = null;
            foreach (var g in objects.ToArray()) if (!Kept(g)) Object.Destroy(g);
            Sweep();
            scene = s;
        }

        static bool Live(Component c) => !c.destroyed && c.go.activeInHierarchy;
        static bool Kept(GameObject g) => g.keep || (!(g.tf.par is null) && Kept(g.tf.par.go));

        static void Sweep()
        {
            foreach (var o in dead)
                if (o is GameObject g) g.tf.par?.kids.Remove(g.tf);
                else if (o is Component c) c.go.comps.Remove(c);
            dead.Clear();
            objects.RemoveAll(g => g.destroyed);
            routines.RemoveAll(r => r.done || r.owner.destroyed);
        }

        public static void Reset()
        {
            foreach (var g in objects.ToArray()) Object.Destroy(g);
            foreach (var a in assets.Values) Object.Destroy(a);
            Sweep();
            objects.Clear(); assets.Clear(); routines.Clear();
            keysDown.Clear(); keysHeld.Clear(); mouseDown.Clear(); mouseUp.Clear(); axes.Clear();
            mousePosition = Vector3.zero;
            scene = nextScene = null;
            quitRequested = false;
            Time.timeScale = 1; clock = realClock = 0; frame = 0;
        }

        internal static void Wake(GameObject g)
        {
            if (g.asset || !g.activeInHierarchy) return;
            foreach (var c in g.comps.ToArray())
                if (c is MonoBehaviour m && !m.awoken && !m.destroyed) { m.awoken = true; Call(m, "Awake"); }
            foreach (var k in g.tf.kids.ToArray()) Wake(k.go);
        }

        internal static void Call(object o, string name, object arg = null)
        {
            var t = o.GetType();
            if (!msgs.TryGetValue((t, name), out var m))
            {
                for (var b = t; b != null && m == null; b = b.BaseType)
                    foreach (var x in b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (x.Name == name && x.GetParameters().Length <= 1 && (m == null || x.GetParameters().Length == 0)) m = x;
                msgs[(t, name)] = m;
            }
            if (m == null) return;
            try { m.Invoke(o, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (Exception e) { Console.Error.WriteLine((e as TargetInvocationException)?.InnerException ?? e); }
        }

        internal static Coroutine StartRoutine(MonoBehaviour m, IEnumerator e)
        {
            if (!m.go.activeInHierarchy) { Debug.Log("Coroutine couldn't be started because " + m.name + " is inactive"); return null; }
            var r = new Coroutine { owner = m };
            r.stack.Push(e);
            routines.Add(r);
            r.Step();
            return r;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal double t0, r0;
        internal int f0;
        internal bool done;

        internal bool Ready() => Engine.frame > f0 && (wait switch
        {
            WaitForSeconds w => Engine.clock + 1e-4 >= t0 + w.s,
            WaitForSecondsRealtime w => Engine.realClock + 1e-4 >= r0 + w.s,
            Coroutine c => c.done,
            _ => true
        });

        internal void Step()
        {
            while (stack.Count > 0 && !done)
            {
                var e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception x) { Console.Error.WriteLine(x); break; }
                if (!more) { stack.Pop(); continue; }
                if (e.Current is IEnumerator n) { stack.Push(n); continue; }
                wait = e.Current; t0 = Engine.clock; r0 = Engine.realClock; f0 = Engine.frame;
                return;
            }
            done = true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal float s;
        public WaitForSeconds(float seconds) { s = seconds; }
    }

    public sealed class WaitForSecondsRealtime
    {
        internal float s;
        public WaitForSecondsRealtime(float time) { s = time; }
    }

    /// <summary>
    /// Empty, unlike Unity's AsyncOperation, which reports progress and completion.
    /// </summary>
    public class AsyncOperation { }
}
