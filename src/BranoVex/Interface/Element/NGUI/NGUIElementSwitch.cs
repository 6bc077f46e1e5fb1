/*
 * Two-state switch drawn with an NGUI sprite and button. SetSwitch swaps both to the on or off
 * sprite name and reports the new state through OnUpdatedEvent. NGUI sends the OnClick and OnDrag
 * messages, which toggle it or set it by drag direction.
 */
using System;
using UnityEngine;

namespace BranoVex.Interface.Element.NGUI
{
	[RequireComponent(typeof(UISprite))]
	[RequireComponent(typeof(BoxCollider))]
	[RequireComponent(typeof(UIButton))]
	public sealed class NGUIElementSwitch:
		GuiElement, 
		IElementSwitch
	{

		public Action<bool> OnUpdatedEvent { get; set; }

		public string OnSpriteName;
		public string OffSpriteName;
		private UISprite sprite;
		private UIButton button;
		private bool isOn = true;

		public bool IsOn {
			get { return isOn; }
			private set {isOn = value;}
		}

		public void SetSwitch(bool on)
		{
			IsOn = on;

			sprite.spriteName = on ? OnSpriteName : OffSpriteName;
			// The button's normal sprite changes too; otherwise the button would restore the old
			// image when it returns to its normal state.
			button.normalSprite = on ? OnSpriteName : OffSpriteName;

			if (OnUpdatedEvent != null)
				OnUpdatedEvent (IsOn) ;
		}

		private void OnClick ()
		{
			SetSwitch(!IsOn);
		}

		private void OnDrag(Vector2 delta)
		{
			// Every drag event sets the state and raises OnUpdatedEvent: left (negative x) gives
			// on, and anything else, zero included, gives off.
			if(delta.x < 0) {
				SetSwitch (true);
			} else {
				SetSwitch (false);
			}
		}

		protected override void Awake ()
		{
			base.Awake ();
			sprite = transform.GetComponent<UISprite>();
			button = transform.GetComponent<UIButton>();
		}
	}
}
