// Part of the plain stand-in of the Unity engine API used by the game's scripts: Transform and RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 lp = Vector3.zero, ls = Vector3.one;
        internal Quaternion lr = Quaternion.identity;

        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Quaternion localRotation { get { return lr; } set { lr = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }

        public Vector3 position
        {
            get { return parentT == null ? lp : parentT.TransformPoint(lp); }
            set { lp = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? lr : parentT.rotation * lr; }
            set { lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 lossyScale => parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls);
        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Transform parent => parentT;

        public Transform root
        {
            get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.Find(c => c.go.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            for (Transform a = p; a != null; a = a.parentT) if (a == this) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool was = go.activeInHierarchy;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 s = p == null ? Vector3.one : p.lossyScale;
                ls = new Vector3(Div(scale.x, s.x), Div(scale.y, s.y), Div(scale.z, s.z));
            }
            if (was != go.activeInHierarchy) go.Changed();
        }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = lp + lr * Vector3.Scale(ls, p);
            return parentT == null ? v : parentT.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(lr) * ((parentT == null ? p : parentT.InverseTransformPoint(p)) - lp);
            return new Vector3(Div(v.x, ls.x), Div(v.y, ls.y), Div(v.z, ls.z));
        }

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
        }

        public void Rotate(Vector3 eulers) { lr = lr * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
    }
}
