/*
 * Holds a template prefab and a set of pre-made instances under this element, and exposes them as
 * GuiView components so callers can reuse items instead of creating them at runtime. Awake hides
 * the template and every item and reparents them to this transform. The ClonePrefab context-menu
 * command rebuilds the item array in the editor: it destroys the old instances and instantiates
 * cloneCount copies of the template.
 */
namespace BranoVex.Interface.Element
{
    using BranoVex.Util.Precondition;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using UnityEngine;

    public class ElementPooledItem : GuiElement
    {
        public int cloneCount;

        public GameObject PrefabToClone;

        public GameObject[] PrefabItems;

        private IGuiView guiViewToClone;

        private IGuiView[] GuiViews;

        #region Overrides of Awake

        protected override void Awake()
        {
            base.Awake();

            // Turning the template on and then off leaves it inactive. The brief activation lets
            // its components run their activation callbacks once before it is hidden.
            this.PrefabToClone.SetActive(true);
            this.PrefabToClone.SetActive(false);
            this.PrefabToClone.transform.SetParent(this.transform);
            this.guiViewToClone = this.PrefabToClone.GetComponent<GuiView>();

            // GuiViews lines up with PrefabItems by index. Every entry in PrefabItems must be
            // non-null and carry a GuiView, or the calls below throw.
            this.GuiViews = new IGuiView[this.PrefabItems.Length];
            for (int i = 0; i < this.PrefabItems.Count(); i++)
            {
                this.GuiViews[i] = this.PrefabItems[i].GetComponent<GuiView>();
                this.GuiViews[i].SetActive(true);
                this.GuiViews[i].SetActive(false);
                this.GuiViews[i].SetParent(this.transform);
            }
        }

        // Initialize the object.
        private void InitializeObject(IGuiView view)
        {
            view.SetActive(true);
        }

        public IGuiView GetPrefabToClone()
        {
            Preconditions.CheckNotNullCondition(this.guiViewToClone, "There is not prefab to clone");
            return this.guiViewToClone;
        }

        public IGuiView[] GetPrefabItems()
        {
            Preconditions.CheckNotNullCondition(this.GuiViews, "There are no prefab items");
            return this.GuiViews;
        }

        [ContextMenu("Validate References")]
        public void ValidatePrefabReferences()
        {
            var countViewItems = this.GuiViews.Count();

            // Removes duplicate references and then null entries. The result can be shorter than
            // PrefabItems and may no longer line up with it by index.
            this.GuiViews = this.GuiViews.ToList().Distinct().ToArray();
            this.GuiViews = this.GuiViews.Where(x => x != null).ToArray();
        }

        #endregion

        #region Others

        [ContextMenu("Clone Prefab")]
        public void ClonePrefab()
        {
            for (int i = 0; i < PrefabItems.Length; i++)
            {
                GameObject item = PrefabItems[i];
                if (item != null)
                {
                    // DestroyImmediate is used because this runs from a context-menu command in
                    // the editor, where a deferred Destroy is not processed.
                    DestroyImmediate(item);
                }
            }

            Array.Clear(PrefabItems, 0, PrefabItems.Count());

            // If cloneCount is zero or less, PrefabItems keeps its old length with every entry
            // cleared to null.
            if (cloneCount > 0)
            {
                var objects = new List<GameObject>();
                for (int i = 0; i < cloneCount; i++)
                {
                    objects.Add(Instantiate(PrefabToClone, Vector3.zero, Quaternion.identity) as GameObject);
                }

                objects.ForEach(
                    view =>
                        {
                            // Assigning the parent keeps the world transform and can change the
                            // local scale, so the scale is reset to one afterward.
                            view.transform.parent = this.transform;
                            view.transform.localScale = Vector3.one;
                        });

                PrefabItems = objects.ToArray();
            }

            // This validates GuiViews, not the new PrefabItems. The fresh clones only appear in
            // GuiViews after Awake runs again.
            ValidatePrefabReferences();
        }

        #endregion
    }
}
