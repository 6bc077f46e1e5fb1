/*
 * Binds a view's button, sprite and label elements and restyles them from popup button data:
 * position, text, text colour, background colour and size. Initialize must run before UpdateButton
 * or RegisterClickHandler, because those elements are only looked up there. The remaining methods
 * reparent, show, hide or destroy the view's whole game object.
 */
using System;
using UnityEngine;

using BranoVex.Data;
using BranoVex.Interface.Element;
using BranoVex.Util.Precondition;

namespace BranoVex.Interface.Common.PopupGeneric
{
    public class ControllerGenericButton
    {
        private readonly GuiView view;

        private IElementButton button;
        private IElementSprite buttonSprite;
        private IElementLabel buttonLabel;

        public ControllerGenericButton(GuiView view)
        {
            this.view = view;
        }

        public void Initialize()
        {
            buttonSprite = view.GetElement<IElementSprite>(ElementsGenericButton.ButtonSprite);
            button = view.GetElement<IElementButton>(ElementsGenericButton.ElementButtonPopupGeneric);
            buttonLabel = view.GetElement<IElementLabel>(ElementsGenericButton.ElementLabelPopupGeneric);
        }

        public void UpdateButton(IGenericPopupButton buttonInfo)
        {
            button.Clear();

            button.SetLocalPosition(new Vector3(buttonInfo.OffsetX, buttonInfo.OffsetY));

            buttonLabel.SetText(buttonInfo.Text);
            buttonLabel.SetColorPlain(ParseColor(buttonInfo.TextColor));

            buttonSprite.SetColor(ParseColor(buttonInfo.BackgroundColor));
            button.RectTransform.sizeDelta = new Vector2(buttonInfo.Width, buttonInfo.Height);
        }

        /// <summary>
        /// BitConverter's byte order follows the machine, so on a little-endian system the lowest
        /// byte becomes red and the highest becomes alpha. That alpha is then inverted, so 0 in the
        /// top byte means fully opaque. For example, 0x000000FF gives r=255, g=0, b=0, a=255.
        /// </summary>
        private Color32 ParseColor(int color)
        {
            var intBytes = BitConverter.GetBytes(color);
            var bytes = new Color32(intBytes[0], intBytes[1], intBytes[2], intBytes[3]);
            bytes.a = (byte)(255 - bytes.a);

            return bytes;
        }

        public void SetParent(Transform transform)
        {
            // Assigning parent keeps the world transform, so the lines below reset scale and local
            // position to put the view at the new parent's origin at unit size.
            this.view.transform.parent = transform;
            this.view.transform.localScale = Vector3.one;
            this.view.transform.localPosition = Vector3.zero;
        }

        public void Destroy()
        {
            UnityEngine.Object.Destroy(view.gameObject);
        }

        public void Disable()
        {
            view.gameObject.SetActive(false);
        }

        public void Enable()
        {
            view.gameObject.SetActive(true);
        }

        public void RegisterClickHandler(Action<IGuiElement> clickHandler, bool removeAfterFired = false)
        {
            this.button.Register(clickHandler, removeAfterFired);
        }


    }
}
