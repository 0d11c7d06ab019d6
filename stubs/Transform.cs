// Stand-in for Unity's API (UnityEngine), not Unity: Transform and RectTransform (the scene graph).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform par;
        [NonSerialized] internal List<Transform> kids = new List<Transform>();
        internal Vector3 lp, ls = new Vector3(1, 1, 1);
        internal Quaternion lr = Quaternion.identity;

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 position
        {
            get => par is null ? lp : par.position + par.TransformVector(lp);
            set => lp = par is null ? value : par.Inverse(value - par.position);
        }
        public Quaternion rotation
        {
            get => par is null ? lr : par.rotation * lr;
            set => lr = par is null ? value : Quaternion.Inverse(par.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => par is null ? ls : Mul(par.lossyScale, ls);
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public int childCount => kids.Count;
        public Transform GetChild(int index) => kids[index];
        public IEnumerator GetEnumerator() => new List<Transform>(kids).GetEnumerator();

        public Vector3 TransformVector(Vector3 vector)
        {
            var v = lr * Mul(ls, vector);
            return par is null ? v : par.TransformVector(v);
        }
        Vector3 Inverse(Vector3 v) => Div(Quaternion.Inverse(lr) * (par is null ? v : par.Inverse(v)), ls);
        static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

        public void Rotate(Vector3 eulers) => lr = lr * Quaternion.Euler(eulers);
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            if (d.magnitude > 1e-6f) rotation = Quaternion.LookRotation(d, Vector3.up);
        }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, sc = lossyScale;
            var rot = rotation;
            par?.kids.Remove(this);
            par = p == null ? null : p;
            par?.kids.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; ls = par is null ? sc : Div(sc, par.lossyScale); }
            Engine.Wake(go);
        }
        public void SetAsLastSibling()
        {
            // A root transform keeps its place here, while in Unity it moves to the end of the
            // scene's root order.
            if (par is null) return;
            par.kids.Remove(this); par.kids.Add(this);
        }

        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                Transform f = null;
                foreach (var k in t.kids) if (!k.destroyed && k.name == part) { f = k; break; }
                if (f is null) return null;
                t = f;
            }
            return t;
        }

        internal void Take(Transform o)
        {
            lp = o.lp; lr = o.lr; ls = o.ls; par = o.par; kids = o.kids;
            foreach (var k in kids) k.par = this;
            if (!(par is null)) par.kids[par.kids.IndexOf(o)] = this;
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Here this is just the x and y of localPosition, with no anchors or pivot, unlike Unity,
        /// where it is measured from the anchor reference point.
        /// </summary>
        public Vector2 anchoredPosition { get => lp; set => lp = new Vector3(value.x, value.y, lp.z); }
        public Vector2 sizeDelta;
    }
}
