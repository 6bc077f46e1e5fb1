/*
 * Exposes the draw depth of the NGUI panel on the same object, cached in Awake; NGUI draws panels
 * with higher depth over lower ones.
 */
using UnityEngine;

namespace BranoVex.Interface.Element.NGUI
{
	[RequireComponent (typeof (UIPanel))]
	public sealed class NGUIElementPanel :
        GuiElement,
        IElementPanel
    {
		private UIPanel widget;

        protected override void Awake()
        {
 			base.Awake ();
			widget = GetComponent<UIPanel>();
        }
        
		public void SetDepth(int depth)
		{
			widget.depth = depth;
		}
    }
}
