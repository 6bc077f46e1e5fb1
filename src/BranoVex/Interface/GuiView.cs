/*
 * Keeps a name-keyed registry of a view's elements and wraps its GameObject and Transform for
 * controllers that see it only as IGuiView. Elements register themselves by name or custom key,
 * Initialize binds each one to game data and keeps the tween factory, and lookups then go through
 * GetElement, GetSubView and their typed forms. Initialize has to run before Tween, which uses the
 * stored factory. The view also relays Unity's Start as OnStart and polls an open touch-screen
 * keyboard each frame, passing its text to TextInputCallback once it is done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using UnityEngine;

namespace BranoVex.Interface
{
    /// <summary>
    /// Root of a view prefab, pooled item or subview. Its elements register here by name, and the
    /// controllers find them by the name of an Elements* enum member, whatever the enum.
    /// </summary>
    public class GuiView : MonoBehaviour, IGuiView
    {
        /// <summary>
        /// Keyed by element name or custom key; a later registration under the same key replaces
        /// the earlier one.
        /// </summary>
        private readonly Dictionary<string, IGuiElement> elements = new Dictionary<string, IGuiElement>();

        private ITweenFactory tweenFactory;
        /// <summary>
        /// Non-null only while a keyboard opened by OpenKeyboard is still waiting for input.
        /// </summary>
        private TouchScreenKeyboard keyboard;

        public event Action OnStart;
        public event Action<string> TextInputCallback;

        public string Name
        {
            get { return gameObject.name; }
        }

        public bool IsActive
        {
            get { return gameObject.activeSelf; }
        }

        public int ElementsCount
        {
            get { return elements.Count; }
        }

        public UIPanel ParentPanel
        {
            // Searched from this object upward on every read, not cached; null when none of them
            // has a UIPanel.
            get { return GetComponentInParent<UIPanel>(); }
        }

        public Transform Transform
        {
            get { return transform; }
        }

        public GameObject GameObject
        {
            get { return gameObject; }
        }

        public RectTransform RectTransform
        {
            get { return GetComponent<RectTransform>(); }
        }

        private void Start()
        {
            // Unity calls Start once, before the object's first Update, so handlers added after
            // that never run.
            if (OnStart != null)
            {
                OnStart();
            }
        }

        private void Update()
        {
            // Polled every frame; clearing the field after the callback makes each opened keyboard
            // report its text only once.
            if (keyboard != null && keyboard.done)
            {
                if (TextInputCallback != null)
                {
                    TextInputCallback(keyboard.text);
                }
                keyboard = null;
            }
        }

        public string GetTag()
        {
            return gameObject.tag;
        }

        public Transform GetParent()
        {
            return transform.parent;
        }

        public GameObject GetRootObject()
        {
            return transform.root.gameObject;
        }

        public string[] GetElementNames()
        {
            // A copy of the keys, so the caller may change the registry while holding the array.
            return elements.Keys.ToArray();
        }

        public IGuiView GetSubView(Enum elementId)
        {
            // Takes the first of the element's subviews; an empty array makes the index throw.
            return GetSubViews(elementId)[0];
        }

        public IGuiElement GetElement(Enum elementId)
        {
            // Throws KeyNotFoundException when nothing is registered under the member's name, so
            // check HasElement first when unsure.
            return elements[elementId.ToString()];
        }

        public IGuiView[] GetSubViews(Enum elementId)
        {
            return GetElement(elementId).GetSubViews();
        }

        public ITweenActions Tween(float tweenTimeSeconds)
        {
            return tweenFactory.CreateTween(gameObject, tweenTimeSeconds);
        }

        /// <summary>
        /// The registered element when it is a T, else the T element on the same object.
        /// </summary>
        public T GetElement<T>(Enum elementId) where T : IGuiElement
        {
            IGuiElement element = GetElement(elementId);
            // If the registered element is not a T, First looks among the GuiElement components on
            // the same object and throws when none of them is a T.
            return element is T ? (T)element : element.Transform.GetComponents<GuiElement>().OfType<T>().First();
        }

        public bool HasElement(Enum elementId)
        {
            return elements.ContainsKey(elementId.ToString());
        }

        public float GetLocalPositionY()
        {
            return transform.localPosition.y;
        }

        public float GetLocalPositionX()
        {
            return transform.localPosition.x;
        }

        public float GetLocalPositionZ()
        {
            return transform.localPosition.z;
        }

        public float GetGlobalPositionY()
        {
            return transform.position.y;
        }

        public Vector3 GetLocalPosition()
        {
            return transform.localPosition;
        }

        public void ClearElements()
        {
            // Afterwards every lookup throws until elements register again.
            elements.Clear();
        }

        public void ResetLocalScale()
        {
            transform.localScale = Vector3.one;
        }

        public void DestroyGameObject()
        {
            Destroy(gameObject);
        }

        public void ResetLocalPosition()
        {
            transform.localPosition = Vector3.zero;
        }

        public void ResetLocalRotation()
        {
            transform.localRotation = Quaternion.identity;
        }

        public void SetName(string name)
        {
            gameObject.name = name;
        }

        public void SetActive(bool state)
        {
            gameObject.SetActive(state);
        }

        public void SetLayerMask(int layerMask)
        {
            gameObject.layer = layerMask;
        }

        public void SetLocalPositionY(float posY)
        {
            // Vector3 is a struct, so the position is read, changed and written back whole.
            Vector3 position = transform.localPosition;
            position.y = posY;
            transform.localPosition = position;
        }

        public void SetLocalPositionZ(float posZ)
        {
            Vector3 position = transform.localPosition;
            position.z = posZ;
            transform.localPosition = position;
        }

        public void SetGlobalPositionY(float posY)
        {
            Vector3 position = transform.position;
            position.y = posY;
            transform.position = position;
        }

        public void SetParent(Transform parent)
        {
            // worldPositionStays false keeps local position, rotation and scale, so the view takes
            // its place relative to the new parent.
            transform.SetParent(parent, false);
        }

        public void SetLocalScale(Vector3 newScale)
        {
            transform.localScale = newScale;
        }

        /// <summary>
        /// The typed text comes back through TextInputCallback when the keyboard is done.
        /// </summary>
        public void OpenKeyboard(IGuiElement element)
        {
            keyboard = TouchScreenKeyboard.Open(string.Empty);
        }

        public void RegisterElement(IGuiElement element)
        {
            // The custom key, when used, must match the enum member name the controllers look up.
            elements[element.UseCustomKey ? element.CustomKey : element.Name] = element;
        }

        public void SetLocalPosition(Vector3 newPosition)
        {
            transform.localPosition = newPosition;
        }

        public void SetLocalRotation(Vector3 newRotation)
        {
            transform.localEulerAngles = newRotation;
        }

        public void SetGlobalPosition(Vector3 newPosition)
        {
            transform.position = newPosition;
        }

        public void SetGlobalRotation(Quaternion newRotation)
        {
            transform.rotation = newRotation;
        }

        public void SetLayerRecursively(int layer, Func<GameObject, bool> filter = null)
        {
            // Includes this object itself and inactive children; a null filter sets every one of
            // them.
            foreach (Transform child in GetComponentsInChildren<Transform>(true))
            {
                if (filter == null || filter(child.gameObject))
                {
                    child.gameObject.layer = layer;
                }
            }
        }

        /// <summary>
        /// Binds every element to its default game data and keeps the tween factory; subviews
        /// inside are initialized too.
        /// </summary>
        public void Initialize(IMappedGameDataManager mappedGameDataManager, ITweenFactory tweenFactory)
        {
            this.tweenFactory = tweenFactory;
            // The values are copied first, so elements that register while being set up do not
            // break the enumeration.
            foreach (IGuiElement element in elements.Values.ToList())
            {
                element.SetDefaultGameData(mappedGameDataManager, tweenFactory);
                // Each subview is cast to GuiView, and the cast throws for any other IGuiView.
                foreach (GuiView subView in element.GetSubViews())
                {
                    // Skips this view when an element lists it among its own subviews, which would
                    // otherwise recurse without end.
                    if (subView != this)
                    {
                        subView.Initialize(mappedGameDataManager, tweenFactory);
                    }
                }
            }
        }
    }
}
