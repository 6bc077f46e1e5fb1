/*
 * Base component for UI elements: it registers itself with a view on Awake, later receives the
 * data manager and tween factory from SetDefaultGameData, and wraps Transform access behind
 * IGuiElement. Data flows in through SetGameData, which stores the container that subclasses
 * render by overriding it, and ClearGameData hands that same container to OnClearedGameData.
 */
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Interface.RectTrans;
using BranoVex.Interface.Views;
using UnityEngine;

namespace BranoVex.Interface
{
    /// <summary>
    /// Base of every element. On Awake it registers in its view under its name (or CustomKey): the
    /// GuiView of its own object when RegisterViewInObject is set, else the nearest one above it.
    /// </summary>
    public class GuiElement : MonoBehaviour, IGuiElement
    {
        [SerializeField]
        private bool registerViewInObject;

        [SerializeField]
        private bool useCustomKey;

        [SerializeField]
        private string customKey;

        /// <summary>
        /// Name of a GameDataKey member; the element shows that container once its view is
        /// initialized. Empty means none.
        /// </summary>
        [SerializeField]
        private string mappedGameDataKey;

        /// <summary>
        /// Null until SetDefaultGameData runs, so Tween must not be called before then.
        /// </summary>
        private ITweenFactory tweenFactory;

        protected IMappedGameDataManager MappedGameDataManager { get; private set; }

        protected IDataContainer DataContainer { get; set; }

        public string Name
        {
            get { return gameObject.name; }
        }

        public bool IsActive
        {
            get { return gameObject.activeSelf; }
        }

        public bool RegisterViewInObject
        {
            get { return registerViewInObject; }
        }

        public string CustomKey
        {
            get { return customKey; }
        }

        public bool UseCustomKey
        {
            get { return useCustomKey; }
        }

        public IGuiView GuiView { get; private set; }

        public string GuiViewName
        {
            get { return GuiView != null ? GuiView.Name : null; }
        }

        public Transform Transform
        {
            get { return transform; }
        }

        /// <summary>
        /// Looked up on every access, not cached.
        /// </summary>
        public RectTransform RectTransform
        {
            get { return GetComponent<RectTransform>(); }
        }

        T IGuiElement.GetComponent<T>()
        {
            return GetComponent<T>();
        }

        protected virtual void Awake()
        {
            RegisterToView();
        }

        public void RegisterToView()
        {
            // With the flag off the search starts at the parent, so a GuiView on the element's own
            // object is passed over; a root element with the flag off has no start and stays
            // unregistered, leaving GuiView and GuiViewName null.
            Transform start = registerViewInObject ? transform : transform.parent;
            GuiView view = start != null ? start.GetComponentInParent<GuiView>() : null;
            if (view != null)
            {
                GuiView = view;
                // GuiView is set before registering, so the view already sees it when
                // RegisterElement runs.
                view.RegisterElement(this);
            }
        }

        public GuiView[] GetSubViews()
        {
            // Only this object's own components, not its children's.
            return GetComponents<GuiView>();
        }

        public GameDataKey ParseMappedGameDataKey()
        {
            // Null or empty gives None; any other text must match a GameDataKey member name
            // exactly, case included, or Enum.Parse throws ArgumentException.
            return string.IsNullOrEmpty(mappedGameDataKey) ? GameDataKey.None : (GameDataKey)System.Enum.Parse(typeof(GameDataKey), mappedGameDataKey);
        }

        public ITweenActions Tween(float tweenTimeSeconds)
        {
            return tweenFactory.CreateTween(gameObject, tweenTimeSeconds);
        }

        public ISaveRectTransform GetSaveRectTransform()
        {
            return GetComponent<SaveRectTransform>();
        }

        public Vector3 GetLocalScale()
        {
            return transform.localScale;
        }

        public Vector3 GetLocalPosition()
        {
            return transform.localPosition;
        }

        public Vector3 GetLocalRotation()
        {
            return transform.localEulerAngles;
        }

        public Vector3 GetGlobalPosition()
        {
            return transform.position;
        }

        public void SetGlobalPosition(Vector3 globalPosition)
        {
            transform.position = globalPosition;
        }

        public void ClearGameData()
        {
            // Passes the current container, which may be null, to the hook without clearing
            // DataContainer itself.
            OnClearedGameData(DataContainer);
        }

        public virtual void OnClearedGameData(IDataContainer clearedDataContainer)
        {
        }

        public void ResetLocalPosition()
        {
            transform.localPosition = Vector3.zero;
        }

        public void SetActive(bool isVisible)
        {
            gameObject.SetActive(isVisible);
        }

        public void SetLocalPositionY(float value)
        {
            // localPosition returns a copy of the Vector3 struct, so the copy is changed and
            // assigned back; setting y on the property directly does not compile.
            Vector3 position = transform.localPosition;
            position.y = value;
            transform.localPosition = position;
        }

        public void SetLocalPositionX(float value)
        {
            Vector3 position = transform.localPosition;
            position.x = value;
            transform.localPosition = position;
        }

        public void SetLocalScale(Vector3 scale)
        {
            transform.localScale = scale;
        }

        public void SetLocalPosition(Vector3 position)
        {
            transform.localPosition = position;
        }

        public void SetLocalRotation(Vector3 rotation)
        {
            transform.localEulerAngles = rotation;
        }

        /// <summary>
        /// The base version only stores the container, which ClearGameData later passes on;
        /// overrides that skip base leave DataContainer unchanged.
        /// </summary>
        public virtual void SetGameData(IDataContainer dataContainer)
        {
            DataContainer = dataContainer;
        }

        public void SetDefaultGameData(IMappedGameDataManager mappedGameDataManager, ITweenFactory tweenFactory)
        {
            MappedGameDataManager = mappedGameDataManager;
            this.tweenFactory = tweenFactory;
            GameDataKey key = ParseMappedGameDataKey();
            if (key != GameDataKey.None)
            {
                // Goes through the virtual SetGameData so subclass overrides see the mapped
                // container; with no mapping the previous container is left as is.
                SetGameData(mappedGameDataManager.GetDataContainer(key));
            }
        }
    }
}
