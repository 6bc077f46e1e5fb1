/*
 * Drives an NGUI sprite: its name, colour, alpha and fill amount. SetGameData binds the sprite
 * name to a data container and moves the listener the same way the label does. Fill runs from
 * EMPTY to FULL; the obsolete tween methods animate it down to empty. activeTween tracks the
 * running tween, so a new tween or EmptyFillAmount destroys it first.
 */
using BranoVex.Animation.Tween;
using BranoVex.Data;
using UnityEngine;

namespace BranoVex.Interface.Element.NGUI
{
	[RequireComponent (typeof (UISprite))]
	public class NGUIElementSprite :
	    NGUIElementBaseWidget<UISprite>,
	    IElementSprite
	{
		private const float FULL_FILL_AMOUNT = 1f;
		private const float EMPTY_FILL_AMOUNT = 0f;
		private IActiveTween activeTween;

		public void MakePixelPerfect ()
		{
			Widget.MakePixelPerfect ();
			Widget.MarkAsChanged();
		}

		public void SetSpriteName(string value)
		{
			Widget.spriteName = value;
			Widget.MarkAsChanged();
		}

		public override void SetGameData (IDataContainer dataContainer)
		{
			if (DataContainer != null)
				DataContainer.RemoveUpdateListener (OnSpriteUpdateHandler);

			DataContainer = dataContainer;
			SetSpriteName (dataContainer.ToString ());
			dataContainer.AddUpdateListener (OnSpriteUpdateHandler);
		}

		private void OnSpriteUpdateHandler ()
		{
			SetSpriteName (DataContainer.ToString ());
		}

		public void EmptyFillAmount ()
		{
			// Destroying the tween first stops it from writing a fill value over the empty one.
			if (activeTween != null)
				activeTween.Destroy ();

			SetFilledAmount (EMPTY_FILL_AMOUNT);
		}

		public void SetFilledDirection(UISprite.FillDirection direction)
		{
			Widget.fillDirection = direction;
			Widget.MarkAsChanged();
		}

		[System.Obsolete]
		public void TweenFilledAmount (float seconds)
		{
			TweenFromAmount (FULL_FILL_AMOUNT, seconds);
		}

		[System.Obsolete]
		public void TweenFromAmount (float startPercent, float seconds)
		{
			if (activeTween != null)
				activeTween.Destroy ();

			// Tweens from startPercent down to 0, e.g. from 1 to 0 over the given seconds. The
			// completion handler clears activeTween so a later call has nothing to destroy.
			activeTween = Tween (seconds).OverrideActiveTweens ()
                .TweenValue (startPercent, EMPTY_FILL_AMOUNT, SetFilledAmount)
			    .AddCompletionHandlerAction (() => 
                {
                    activeTween = null;
                })
			    .Start ();
		}

		/// <summary>
		/// Unlike the name and fill setters, this one does not call MarkAsChanged.
		/// </summary>
		public void SetColor (Color32 color)
		{
			Widget.color = color;
		}

		public Color32 GetColor()
		{
			return Widget.color;
		}

		public void SetAlpha(float alpha)
		{
			Widget.alpha = alpha;
		}

		public float GetAlpha()
		{
			return Widget.alpha;
		}

		public void SetFilledAmount(float value)
		{
			Widget.fillAmount = value;
			Widget.MarkAsChanged();
		}

        protected override void Awake()
        {
 			base.Awake ();
        }
	}
}
