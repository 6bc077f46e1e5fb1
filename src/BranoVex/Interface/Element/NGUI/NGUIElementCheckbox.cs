namespace BranoVex.Interface.Element.NGUI
{
    using UnityEngine;

    /// <summary>
    /// Class NGUIElementCheckbox
    /// </summary>
    public sealed class NGUIElementCheckbox : NGUIElementButton, IElementCheckbox
    {
        /// <summary>
        /// The sprite tick
        /// </summary>
        public NGUIElementSprite SpriteTick;
        private bool isSelected;

        #region Implementation of IElementCheckbox

        /// <summary>
        /// Gets a value indicating whether this instance is selected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                // Only updates the tick sprite; clicking does not toggle this value by itself.
                this.isSelected = value;
                this.SpriteTick.SetActive(value);
                Debug.Log("Click checkbox select");
            }
        }

        #endregion
        #region Overrides of Awake

        protected override void Awake()
        {
            base.Awake();

            // This private method hides the base one, so base Awake has already run the base setup
            // and this call rebuilds the onClick list.
            this.SetupButton();
        }

        #region Implementation of ICommonElementButton

        #region Implementation of IGuiElementButton

        private void SetupButton() // Needs to use the same enables as base, but need its own to work
      {
      this.button = gameObject.GetComponent<UIButton>();
      this.button.onClick = new System.Collections.Generic.List<EventDelegate>();
      this.button.onClick.Add(new EventDelegate(() =>
                {
                    if (this.OnClickedEvent != null)
                    {
                        this.OnClickedEvent(this);
                    }
                }));
        }

        #endregion

        #endregion

        #endregion
    }
}
