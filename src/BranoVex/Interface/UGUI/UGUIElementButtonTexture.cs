/*
 * UGUI button drawn with a RawImage on the same object, cached in Awake; SetTexture swaps the
 * texture it shows.
 */
using BranoVex.Interface.Element;
using UnityEngine;
using UnityEngine.UI;

namespace BranoVex.Interface.UGUI
{
	[RequireComponent (typeof (RawImage))]
	public class UGUIElementButtonTexture :
		CommonUGUIElementButton,
		IElementButtonTexture
	{
		public RawImage image { get; protected set; }

		protected override void Awake ()
		{
			base.Awake ();
			image = GetComponent<RawImage> ();
		}

		public void SetTexture (Texture texture)
		{
			image.texture = texture;
		}
	}
}
