using BranoVex.Interface.Element;
using UnityEngine;
using UnityEngine.UI;

namespace BranoVex.Interface.UGUI
{
	using Image = UnityEngine.UI.Image;

	[RequireComponent (typeof (Image))]
	public class UGUIElementButton :
		CommonUGUIElementButton,
		IElementButton
	{
		public Image image { get; protected set; }

		protected override void Awake ()
		{
			base.Awake ();
			image = GetComponent<Image>();
		}

		public void SetButtonSpriteName(string normalSprite = null, string hoverSprite = null, string pressedSprite = null, string disableSprite = null)
		{
			// These assignments rename existing sprite assets and do not swap sprites; a missing
			// sprite throws.
			image.sprite.name = normalSprite;
			Component.spriteState.highlightedSprite.name = hoverSprite;
			Component.spriteState.pressedSprite.name = pressedSprite;
			Component.spriteState.disabledSprite.name = disableSprite;
		}

		public void SetButtonSpriteTransition(Selectable.Transition transition)
		{
			Component.transition = transition;
		}
    }
}
