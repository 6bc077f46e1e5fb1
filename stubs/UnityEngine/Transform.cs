// Stand-in for Unity's Transform and RectTransform (UnityEngine): hierarchy, sibling order, local/world placement, rect layout data.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A null name gives null in this stub, unlike Unity, which throws ArgumentNullException.
    /// </summary>
    public enum Space { World = 0, Self = 1 }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentField;
        Vector3 localPositionField;
        Quaternion localRotationField = Quaternion.identity;
        Vector3 localScaleField = Vector3.one;

        internal Transform() { }

        public bool hasChanged { get; set; } = true;

        public Transform parent
        {
            get { return parentField; }
            set { SetParent(value, true); }
        }
        public Transform root { get { Transform t = this; while (t.parentField != null) t = t.parentField; return t; } }
        public int childCount { get { return children.Count; } }
        /// <summary>
        /// An out-of-range index throws the list's ArgumentOutOfRangeException here, while Unity
        /// throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
        public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentField) if (t == p) return true; return false; }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentField) return;
            GameObject go = gameObject;
            bool wasActive = go.activeInHierarchy;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool scene = root.gameObject.inScene;
            Detach();
            if (p == null)
            {
                go.inScene = scene;
                if (scene) Engine.AddRoot(this);
            }
            else
            {
                AttachTo(p, -1);
            }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = parentField == null ? Vector3.one : parentField.lossyScale;
                localScaleField = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            hasChanged = true;
            bool nowActive = go.activeInHierarchy;
            if (nowActive && !wasActive) Engine.Activate(go);
            else if (wasActive && !nowActive) Engine.Deactivated(go);
        }
        static float Div(float a, float b) { return b == 0 ? a : a / b; }

        internal void Detach()
        {
            if (parentField != null) parentField.children.Remove(this);
            else Engine.RemoveRoot(this);
            parentField = null;
        }

        internal void AttachTo(Transform p, int index)
        {
            parentField = p;
            gameObject.inScene = p.gameObject.inScene;
            if (index < 0 || index > p.children.Count) p.children.Add(this);
            else p.children.Insert(index, this);
        }

        List<Transform> Siblings { get { return parentField != null ? parentField.children : Engine.roots; } }
        public int GetSiblingIndex() { return Siblings.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            List<Transform> s = Siblings;
            if (!s.Remove(this)) return;
            s.Insert(Mathf.Clamp(index, 0, s.Count), this);
            hasChanged = true;
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        /// <summary>Finds a descendant by name ("A/B/C" walks a path); direct children first.</summary>
        public Transform Find(string name)
        {
            if (name == null) return null;
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.children)
                {
                    if (c.gameObject.m_Name == part) { next = c; break; }
                }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public Transform FindChild(string name) { return Find(name); }

        public Vector3 localPosition { get { return localPositionField; } set { localPositionField = value; hasChanged = true; } }
        public Quaternion localRotation { get { return localRotationField; } set { localRotationField = value; hasChanged = true; } }
        public Vector3 localScale { get { return localScaleField; } set { localScaleField = value; hasChanged = true; } }
        public Vector3 localEulerAngles { get { return localRotationField.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return parentField == null ? localPositionField : parentField.TransformPoint(localPositionField); }
            set { localPosition = parentField == null ? value : parentField.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentField == null ? localRotationField : parentField.rotation * localRotationField; }
            set { localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale
        {
            get { return parentField == null ? localScaleField : Vector3.Scale(parentField.lossyScale, localScaleField); }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = localPositionField + localRotationField * Vector3.Scale(localScaleField, p);
            return parentField == null ? local : parentField.TransformPoint(local);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = parentField == null ? p : parentField.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRotationField) * (local - localPositionField);
            return new Vector3(Div(v.x, localScaleField.x), Div(v.y, localScaleField.y), Div(v.z, localScaleField.z));
        }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

        public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
        public void Rotate(Vector3 eulerAngles, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulerAngles);
            if (relativeTo == Space.Self) localRotation = localRotationField * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void Translate(Vector3 t) { position = position + rotation * t; }

        internal virtual void CopyFrom(Transform src)
        {
            localPositionField = src.localPositionField;
            localRotationField = src.localRotationField;
            localScaleField = src.localScaleField;
        }

        /// <summary>Puts this transform in the place of <paramref name="old"/> (same parent, index and children).</summary>
        internal void TakeOver(Transform old)
        {
            List<Transform> s = old.Siblings;
            int i = s.IndexOf(old);
            if (i >= 0) s[i] = this;
            parentField = old.parentField;
            old.parentField = null;
            foreach (Transform c in old.children)
            {
                c.parentField = this;
                children.Add(c);
            }
            old.children.Clear();
        }
    }

    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal = 0, Vertical = 1 }
        public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }

        Vector2 anchorMinField = new Vector2(0.5f, 0.5f), anchorMaxField = new Vector2(0.5f, 0.5f);
        Vector2 sizeDeltaField = new Vector2(100, 100), pivotField = new Vector2(0.5f, 0.5f);

        internal RectTransform() { }

        public Vector2 anchorMin { get { return anchorMinField; } set { anchorMinField = value; hasChanged = true; } }
        public Vector2 anchorMax { get { return anchorMaxField; } set { anchorMaxField = value; hasChanged = true; } }
        public Vector2 sizeDelta { get { return sizeDeltaField; } set { sizeDeltaField = value; hasChanged = true; } }
        public Vector2 pivot { get { return pivotField; } set { pivotField = value; hasChanged = true; } }
        public Vector2 anchoredPosition
        {
            get { return (Vector2)localPosition - AnchorReference; }
            set { Vector2 p = value + AnchorReference; localPosition = new Vector3(p.x, p.y, localPosition.z); }
        }

        /// <summary>The parent rect (a screen-sized rect centred on the origin at the root).</summary>
        Rect ParentRect
        {
            get
            {
                RectTransform p = parent as RectTransform;
                return p != null ? p.rect : new Rect(-Screen.width / 2f, -Screen.height / 2f, Screen.width, Screen.height);
            }
        }
        Vector2 ParentSize { get { return ParentRect.size; } }

        /// <summary>Where the anchors put the pivot when anchoredPosition is zero, in the parent's space.</summary>
        Vector2 AnchorReference
        {
            get
            {
                Rect pr = ParentRect;
                Vector2 a = new Vector2(Mathf.Lerp(anchorMinField.x, anchorMaxField.x, pivotField.x), Mathf.Lerp(anchorMinField.y, anchorMaxField.y, pivotField.y));
                return pr.position + Vector2.Scale(a, pr.size);
            }
        }

        public Rect rect
        {
            get
            {
                Vector2 ps = ParentSize;
                float w = (anchorMaxField.x - anchorMinField.x) * ps.x + sizeDeltaField.x;
                float h = (anchorMaxField.y - anchorMinField.y) * ps.y + sizeDeltaField.y;
                return new Rect(-pivotField.x * w, -pivotField.y * h, w, h);
            }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sizeDeltaField, pivotField); }
            set
            {
                Vector2 offset = value - offsetMin;
                sizeDelta = sizeDeltaField - offset;
                anchoredPosition = anchoredPosition + Vector2.Scale(offset, Vector2.one - pivotField);
            }
        }
        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sizeDeltaField, Vector2.one - pivotField); }
            set
            {
                Vector2 offset = value - offsetMax;
                sizeDelta = sizeDeltaField + offset;
                anchoredPosition = anchoredPosition + Vector2.Scale(offset, pivotField);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 ps = ParentSize;
            Vector2 sd = sizeDeltaField;
            int i = (int)axis;
            float anchorSpan = i == 0 ? (anchorMaxField.x - anchorMinField.x) * ps.x : (anchorMaxField.y - anchorMinField.y) * ps.y;
            if (i == 0) sd.x = size - anchorSpan; else sd.y = size - anchorSpan;
            sizeDelta = sd;
        }

        public void GetWorldCorners(Vector3[] corners)
        {
            // A null array or one shorter than four throws here, while Unity logs an error and
            // returns without touching the array.
            Rect r = rect;
            corners[0] = TransformPoint(new Vector3(r.xMin, r.yMin));
            corners[1] = TransformPoint(new Vector3(r.xMin, r.yMax));
            corners[2] = TransformPoint(new Vector3(r.xMax, r.yMax));
            corners[3] = TransformPoint(new Vector3(r.xMax, r.yMin));
        }

        internal override void CopyFrom(Transform src)
        {
            base.CopyFrom(src);
            RectTransform r = src as RectTransform;
            if (r == null) return;
            anchorMinField = r.anchorMinField;
            anchorMaxField = r.anchorMaxField;
            sizeDeltaField = r.sizeDeltaField;
            pivotField = r.pivotField;
        }
    }
}
