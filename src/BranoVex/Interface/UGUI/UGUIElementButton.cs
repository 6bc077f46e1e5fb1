/*
 * UGUI button whose look comes from an Image on the same object, cached in Awake after the base
 * setup. Sprites for each state are loaded from Resources by name, and the transition mode is set
 * directly on the Button.
 */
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
			// Each sprite is loaded by name, as UGUIElementPanel does.
			image.sprite = Resources.Load<Sprite>(normalSprite);
			// A new SpriteState replaces all three state sprites, and a name that loads nothing
			// leaves that state with no sprite.
			Component.spriteState = new SpriteState { highlightedSprite = Resources.Load<Sprite>(hoverSprite), pressedSprite = Resources.Load<Sprite>(pressedSprite), disabledSprite = Resources.Load<Sprite>(disableSprite) };
		}

		public void SetButtonSpriteTransition(Selectable.Transition transition)
		{
			Component.transition = transition;
		}
    }
}
