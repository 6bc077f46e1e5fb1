/*
 * NGUI button element that replaces the UIButton's click list with a single delegate and passes
 * each click on to the callbacks registered through Register. Callbacks can be permanent or
 * one-shot. A one-shot callback is wrapped, and a dictionary maps the original callback to its
 * wrapper so that Unregister can remove it by the original delegate. SetupButton runs from Awake
 * and is guarded so that repeated calls do not add a second click delegate.
 */
namespace BranoVex.Interface.Element.NGUI
{

    using System;

    using UnityEngine;

    /// <summary>
    /// Class NGUIElementButton
    /// </summary>
    [RequireComponent(typeof(BoxCollider))]
    [RequireComponent(typeof(UIButton))]
    [RequireComponent(typeof(UIWidget))]
    public class NGUIElementButton : GuiElement, IElementButton
    {
        #region Fields

        /// <summary>
        /// Multicast delegate that holds every registered callback and one-shot wrapper. It is
        /// protected so that subclasses can raise it themselves.
        /// </summary>
        protected Action<IGuiElement> OnClickedEvent;
        private bool isSetup;
        /// <summary>
        /// Maps each one-shot callback to its wrapper. Keys are delegates, so registering the same
        /// callback twice as one-shot keeps only the latest wrapper here, while both wrappers stay
        /// subscribed.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<Action<IGuiElement>, Action<IGuiElement>> oneShotWrappers = new System.Collections.Generic.Dictionary<Action<IGuiElement>, Action<IGuiElement>>();

        #endregion

        #region Properties

        public UIButton button { get; protected set; }
        #endregion

        #region Overrides of Awake

        protected override void Awake()
        {
            base.Awake();

            this.SetupButton();
        }

        public void SetupButton()
        {
            if (!isSetup)
            {
                this.button = this.GetComponent<UIButton>();
                // Assigning a new list drops any click delegates set up in the inspector, so
                // clicks reach only OnClickedEvent.
                this.button.onClick = new System.Collections.Generic.List<EventDelegate>();
                this.button.onClick.Add(
                    new EventDelegate(
                        () =>
                            {
                                // The null check covers the case where every callback has been
                                // removed or Clear has been called.
                                if (this.OnClickedEvent != null)
                                {
                                    this.OnClickedEvent(this);
                                }
                            }));
                // The pressed tint is forced to grey for every button set up this way.
                this.button.pressed = Color.grey;
                isSetup = true;
            }
        }
        #endregion


        #region Implementation of IGuiElementButton

        /// <summary>
        /// Sets the enabled.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        public void SetEnabled(bool enabled)
        {
            // Relies on SetupButton having run, because the button property is null until it does.
            this.button.isEnabled = enabled;
        }

        /// <summary>
        /// Sets the interactable.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        public void SetInteractable(bool enabled)
        {
        }

        /// <summary>
        /// Registers the specified callback.
        /// </summary>
        /// <param name="callback">The callback.</param>
        /// <param name="removeAfterFired">if set to <c>true</c> [remove after fired].</param>
        public void Register(Action<IGuiElement> callback, bool removeAfterFired = false)
        {
            if (removeAfterFired)
            {
                // Declared as null first so that the lambda can refer to itself when it
                // unsubscribes.
                Action<IGuiElement> eventToFireOnce = null;
                eventToFireOnce = guiElement =>
                    {
                        callback(guiElement);
                        this.OnClickedEvent -= eventToFireOnce;
                        Action<IGuiElement> mapped;
                        // The map entry is removed only if it still points at this wrapper. If a
                        // newer one-shot registration of the same callback has replaced it, that
                        // newer entry stays mapped.
                        if (this.oneShotWrappers.TryGetValue(callback, out mapped) && mapped == eventToFireOnce)
                        {
                            this.oneShotWrappers.Remove(callback);
                        }
                    };

                this.OnClickedEvent += eventToFireOnce;
                this.oneShotWrappers[callback] = eventToFireOnce;
                return;
            }

            this.OnClickedEvent += callback;
        }

        /// <summary>
        /// Unregisters the specified callback.
        /// </summary>
        /// <param name="callback">The callback.</param>
        public void Unregister(Action<IGuiElement> callback)
        {
            Action<IGuiElement> wrapper;
            // One-shot registrations are removed through their wrapper. If the same callback was
            // also registered permanently, this call removes only the wrapper.
            if (this.oneShotWrappers.TryGetValue(callback, out wrapper))
            {
                this.OnClickedEvent -= wrapper;
                this.oneShotWrappers.Remove(callback);
                return;
            }

            this.OnClickedEvent -= callback;
        }
        
        public void Clear()
        {
            // Drops every subscriber at once, including the one-shot wrappers, and empties the map
            // so no stale wrappers remain.
            this.OnClickedEvent = null;
            this.oneShotWrappers.Clear();
        }
        #endregion

       

        /// <summary>
        /// Sets the spriteName of the UIButton
        /// </summary>
        /// <param name="normalSprite"></param>
        /// <param name="hoverSprite"></param>
        /// <param name="pressedSprite"></param>
        /// <param name="disableSprite"></param>
      public void SetButtonSpriteName (string normalSprite = null, string hoverSprite = null, string pressedSprite = null, string disableSprite = null)
      {
          // Null arguments are written as they are, so any sprite left out clears that state's
          // sprite name on the button.
          this.button.normalSprite = normalSprite;
          this.button.hoverSprite = hoverSprite;
          this.button.pressedSprite = pressedSprite;
          this.button.disabledSprite = disableSprite;
      }
    }
}
