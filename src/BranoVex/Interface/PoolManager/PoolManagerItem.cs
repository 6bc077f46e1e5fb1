/*
 * Keeps a reusable pool of item controllers for one item kind. Initialize finds the scene object
 * carrying the subclass's tag and takes its template view to clone later. It also wraps each
 * pre-made view in a controller and queues it. CloneController hands out a queued controller, or
 * builds a new view from the template when the queue is empty. When a handed-out controller raises
 * its destroyed event, it goes back into the queue instead of being thrown away.
 */
using System.Collections.Generic;
using Cmn.Utilities;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Interface.Element;
using UnityEngine;
using CmnTools.Suice;
using BranoVex.AssetBundles;
using BranoVex.Asset;

namespace BranoVex.Interface.PoolManager
{
    public abstract class PoolManagerItem<T> : InitializeDependency, IPoolManagerItem<T> where T : IGuiPoolItemController
    {
        protected PoolManagerItem(IMappedGameDataManager mappedGameDataManager, ITweenFactory tweenFactory)
        {
            this.tweenFactory = tweenFactory;
            this.mappedGameDataManager = mappedGameDataManager;
        }

        public void Initialize()
        {
            pooledItems = GameObject.FindGameObjectWithTag(GetPooledItemTag()).GetComponent<ElementPooledItem>();
            InitializePool(pooledItems.GetPrefabToClone(), pooledItems.GetPrefabItems());
        }

        protected abstract string GetPooledItemTag();

        protected abstract T InstantiateController(IGuiView prefabView);

        private void InitializePool(IGuiView cloneView, params IGuiView[] preClonedViews)
        {
            // Setup is allowed only while cloneView is still null, so Initialize is meant to run
            // once per pool.
            BranoVex.Util.Precondition.Preconditions.CheckArgument(this.cloneView == null, "Already Initialized Pool Manager!" + GetType().FullName);

            this.cloneView = cloneView;
            // The template is hidden so it never shows as an item itself; copies are made from it
            // in CloneView.
            this.cloneView.SetActive(false);

            foreach (IGuiView prefabView in preClonedViews)
            {
                prefabView.Initialize(mappedGameDataManager, tweenFactory);
                T clonedController = CloneController(prefabView);

                poolCollection.Enqueue(clonedController);
            }
        }

        private T CloneController(IGuiView prefabView)
        {
            T controller = InstantiateController(prefabView);

            // Returning to the pool is hooked at creation, so every controller made here, pre-made
            // or new, is recycled on its destroyed event.
            controller.RegisterDestroyedEvent(() => OnControllerDestroyed(controller), false);
            controller.Initialize();
            // Controllers enter the pool disabled, and any controller returned by CloneController
            // is still disabled, so the caller must enable it.
            controller.Disable();

            return controller;
        }

        public T CloneController()
        {
            // Example: with two pre-made items, the first two calls dequeue them and the third
            // builds a fresh controller from a template copy.
            T clonedController = poolCollection.Count > 0 ? poolCollection.Dequeue() : CloneController(CloneView());

            return clonedController;
        }

        private IGuiView CloneView()
        {
            // The copy is activated for initialization, placed beside the template under the same
            // parent, and left inactive.
            IGuiView clonedView = (IGuiView)GameObject.Instantiate(cloneView as GuiView);
            clonedView.SetActive(true);
            clonedView.SetParent(cloneView.GetParent());
            clonedView.Initialize(mappedGameDataManager, tweenFactory);
            clonedView.SetActive(false);

            return clonedView;
        }

        /// <summary>
        /// Disables the controller, queues it, and moves its view back under the pooled-items
        /// object at local zero.
        /// </summary>
        protected virtual void OnControllerDestroyed(T viewController)
        {
            viewController.Disable();
            poolCollection.Enqueue(viewController);

            viewController.View.SetParent(pooledItems.transform);
            viewController.View.SetLocalPosition(Vector3.zero);
        }

        public float GetItemWidth()
        {
            // These sizes read the template, so they are valid only after Initialize has set
            // cloneView.
            return cloneView.RectTransform.sizeDelta.x;
        }

        public float GetItemHeight()
        {
            return cloneView.RectTransform.sizeDelta.y;
        }

        private readonly Queue<T> poolCollection = new Queue<T>();

        private IGuiView cloneView;

        private readonly IMappedGameDataManager mappedGameDataManager;
        private readonly ITweenFactory tweenFactory;

        private ElementPooledItem pooledItems;
    }
}
