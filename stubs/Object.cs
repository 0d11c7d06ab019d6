// Stand-in for Unity's API (UnityEngine), not Unity: objects, GameObject, components, Instantiate/Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        [NonSerialized] internal int id = ++lastId;
        [NonSerialized] internal bool destroyed;
        internal string nm = "";

        public string name
        {
            get => this is Component c && !(c.go is null) ? c.go.nm : nm;
            set { if (this is Component c && !(c.go is null)) c.go.nm = value; else nm = value; }
        }
        public int GetInstanceID() => id;
        public override string ToString() => name + " (" + GetType().Name + ")";
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => id;

        static bool Alive(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a is null ? !Alive(b) : b is null ? !Alive(a) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj)
        {
            // A Transform is skipped silently, where Unity logs an error.
            if (!Alive(obj) || obj is Transform) return;
            // Marks the object dead at once, so it compares equal to null straight away and
            // GetComponent skips it, unlike Unity, which destroys objects only after the current
            // Update loop.
            obj.destroyed = true;
            Engine.dead.Add(obj);
            if (!(obj is GameObject g)) return;
            foreach (var c in g.comps) c.destroyed = true;
            foreach (var k in g.tf.kids) Destroy(k.go);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.go;
            if (!(g is null)) g.keep = true;
        }

        public static Object Instantiate(Object original) => Clone(original, null, true);
        public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, false);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Clone(original, parent, instantiateInWorldSpace);

        static Object Clone(Object o, Transform parent, bool world)
        {
            var src = o is Component oc ? oc.go : o as GameObject;
            if (src is null)
            {
                var m = (Object)o.MemberwiseClone();
                m.id = ++lastId; m.nm += "(Clone)";
                return m;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            Copy(src, map);
            foreach (var kv in map)
                foreach (var f in Fields(kv.Key.GetType())) f.SetValue(kv.Value, Map(f.GetValue(kv.Key), map));
            var root = (GameObject)map[src];
            Transform t = root.tf, ot = src.tf;
            root.nm = src.nm + "(Clone)";
            if (parent != null && !world) t.SetParent(parent, false);
            else
            {
                t.lp = ot.position; t.lr = ot.rotation; t.ls = ot.lossyScale;
                if (parent != null) t.SetParent(parent, true);
            }
            Engine.Wake(root);
            return map[o];
        }

        static GameObject Copy(GameObject og, Dictionary<Object, Object> map)
        {
            var ng = new GameObject(true);
            map[og] = ng;
            foreach (var c in og.comps)
            {
                if (c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = ng; ng.comps.Add(n); map[c] = n;
            }
            ng.tf = (Transform)ng.comps[0];
            foreach (var k in og.tf.kids)
            {
                if (k.destroyed) continue;
                var nk = Copy(k.go, map).tf;
                nk.par = ng.tf; ng.tf.kids.Add(nk);
            }
            return ng;
        }

        static object Map(object v, Dictionary<Object, Object> map)
        {
            if (v is Object u) return map.TryGetValue(u, out var n) ? n : v;
            if (v is Array a && a.Rank == 1)
            {
                var b = (Array)a.Clone();
                for (int i = 0; i < b.Length; i++) b.SetValue(Map(a.GetValue(i), map), i);
                return b;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in l) n.Add(Map(e, map));
                return n;
            }
            return v;
        }

        static readonly Dictionary<Type, List<FieldInfo>> fields = new Dictionary<Type, List<FieldInfo>>();
        static List<FieldInfo> Fields(Type t)
        {
            if (fields.TryGetValue(t, out var l)) return l;
            l = new List<FieldInfo>();
            for (var b = t; b != null; b = b.BaseType)
                foreach (var f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false)) l.Add(f);
            return fields[t] = l;
        }
    }

    public class GameObject : Object
    {
        [NonSerialized] internal List<Component> comps = new List<Component>();
        [NonSerialized] internal Transform tf;
        [NonSerialized] internal bool asset, keep;
        internal bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject() { nm = "New Game Object"; Engine.objects.Add(this); AddComponent(typeof(Transform)); }
        internal GameObject(bool bare) { Engine.objects.Add(this); }

        public Transform transform => tf;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (tf.par is null || tf.par.go.activeInHierarchy);
        /// <summary>
        /// Neither OnEnable nor OnDisable is ever called, unlike Unity; turning an object on only
        /// runs Awake on components not yet awoken.
        /// </summary>
        public void SetActive(bool value) { active = value; if (value) Engine.Wake(this); }
        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        internal Component AddComponent(Type t)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            c.go = this;
            if (c is Transform nt)
            {
                if (tf is null) comps.Insert(0, nt);
                else { nt.Take(tf); comps[0] = nt; }
                tf = nt;
            }
            else comps.Add(c);
            Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in comps) if (c is T t && !c.destroyed) return t;
            return default;
        }

        internal void Send(string method, object arg)
        {
            foreach (var c in comps.ToArray()) if (c is MonoBehaviour m && !m.destroyed) Engine.Call(m, method, arg);
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.tf;
        public T GetComponent<T>() => go.GetComponent<T>();
        public bool CompareTag(string tag) => go.CompareTag(tag);
        internal virtual void EngineTick() { }
    }

    public class MonoBehaviour : Component
    {
        [NonSerialized] internal bool awoken, started;
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public static void print(object message) => Debug.Log(message);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var o = (T)Activator.CreateInstance(typeof(T), true);
            Engine.Call(o, "Awake", null);
            return o;
        }
    }
}
