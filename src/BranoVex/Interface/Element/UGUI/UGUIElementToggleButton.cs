/*
 * Wraps a Unity UI Toggle so that its on/off value drives two optional child elements and reports
 * changes to registered callbacks. Awake adds a listener that activates OnState and deactivates
 * OffState when the toggle turns on, and the reverse when it turns off. Register adds more
 * listeners, and each one receives this element on every value change.
 */
using BranoVex.Interface.Element.UGUI;
using Toolbox.Util;
using UnityEngine;
using UnityEngine.UI;

namespace BranoVex.Interface.Element.UGUI {

    [RequireComponent(typeof(Toggle))]
    public class UGUIElementToggleButton : UGUIElementGraphic<Toggle>, IElementToggleButton {
        #region Public fields

        public GuiElement OnState;
        public GuiElement OffState;
        #endregion

        #region MonoBehaviour
        protected override void Awake() {
            base.Awake();

            Component.onValueChanged.AddListener((value) => {
                if (OnState != null)
                    OnState.SetActive(value);

                if (OffState != null)
                    OffState.SetActive(!value);
            });
        }
        #endregion

        public bool IsOn { get { return Component.isOn; } }

        #region UGUIElementToggleButton

        public void Register(System.Action<IGuiElement> callback) {
            Component.onValueChanged.AddListener((value) => {
                if (callback != null)
                    callback(this);
            });
        }

        public void SetToggle(bool status) {
            // Setting isOn raises onValueChanged only when the value actually changes. That event
            // runs the state-swapping listener and every callback added through Register.
            Component.isOn = status;
        }


        #endregion UGUIElementToggleButton
    }
}
