/*
 * Sprite element that shows OnSpriteName or OffSpriteName. Awake picks the one given by
 * IsDefaultOn, and SetToggle switches between them without storing a state.
 */
using UnityEngine;

namespace BranoVex.Interface.Element.NGUI
{
    public sealed class NGUIElementToggleSprite : NGUIElementSprite, IElementToggle
    {
        public string OnSpriteName;
        public string OffSpriteName;
        public bool IsDefaultOn;

        public void SetToggle (bool on)
        {
            SetSpriteName (on ? OnSpriteName : OffSpriteName);
        }

        protected override void Awake ()
        {
			base.Awake ();
            SetSpriteName(IsDefaultOn ? OnSpriteName : OffSpriteName);
        }
    }
}
