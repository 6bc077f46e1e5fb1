/*
 * Stores named snapshots of a RectTransform's layout and re-applies them by key. Save captures the
 * current values and replaces any entry with the same key. SetRectTransform writes a saved entry
 * back onto the component.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BranoVex.Interface.RectTrans
{
    [System.Serializable]
    public class RectData
    {
        /// <summary>
        /// Rotation is stored as Euler angles in LocalRotation and turned back into a quaternion
        /// when applied.
        /// </summary>
        [SerializeField]
        public Vector3 LocalPosition;

        [SerializeField]
        public Vector2 DeltaSize;

        [SerializeField]
        public Vector2 AnchorMin;

        [SerializeField]
        public Vector2 AnchorMax;

        [SerializeField]
        public Vector2 Pivot;

        [SerializeField]
        public Vector3 LocalRotation;

        [SerializeField]
        public Vector3 LocalScale;

        [SerializeField]
        public string Key;
    }

    public class SaveRectTransform : MonoBehaviour, ISaveRectTransform
    {
        [SerializeField]
        public List<RectData> SavedData = new List<RectData>();

        public RectTransform RectTransform;

        void Awake()
        {
            // RectTransform can be assigned in the inspector; only when it is left empty is the
            // component on this object used.
            if (RectTransform == null)
            {
                RectTransform = gameObject.GetComponent<RectTransform>();
            }
        }

        public RectData GetRectData(string key)
        {
            // Single throws InvalidOperationException when no entry or more than one entry has the
            // key, so the key must exist exactly once.
            return SavedData.Single((c) => c.Key == key);
        }

        public void SetRectTransform(string key)
        {
            RectData rectData = SavedData.Single((c) => c.Key == key);

            // Euler angles read back from a quaternion can differ from the originals yet describe
            // the same rotation.
            RectTransform.localRotation = Quaternion.Euler(rectData.LocalRotation);
            RectTransform.localScale = rectData.LocalScale;
            // Anchors and pivot are set first, so the position and size are taken against the saved
            // ones.
            RectTransform.anchorMin = rectData.AnchorMin;
            RectTransform.anchorMax = rectData.AnchorMax;
            RectTransform.pivot = rectData.Pivot;
            RectTransform.sizeDelta = rectData.DeltaSize;
            RectTransform.localPosition = rectData.LocalPosition;
        }

        public void Remove(string key)
        {
            // Removes every entry with the key and does nothing if none exists.
            SavedData.RemoveAll((c) => c.Key == key);
        }

        public void Save(string key)
        {
            RectData rectData = new RectData
            {
                Key = key,
                LocalPosition = RectTransform.localPosition,
                DeltaSize = RectTransform.sizeDelta,
                AnchorMax = RectTransform.anchorMax,
                AnchorMin = RectTransform.anchorMin,
                Pivot = RectTransform.pivot,
                LocalRotation = RectTransform.localRotation.eulerAngles,
                LocalScale = RectTransform.localScale
            };

            // Dropping older entries first keeps keys unique, which the Single lookups depend on.
            SavedData.RemoveAll((c) => c.Key == key);
            SavedData.Add(rectData);
        }
    }
}
