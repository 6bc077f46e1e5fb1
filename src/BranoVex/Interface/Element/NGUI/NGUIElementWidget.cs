/*
 * Exposes a plain NGUI UIWidget through the shared base widget element, adding no behaviour.
 */
using UnityEngine;

namespace BranoVex.Interface.Element.NGUI
{
	public class NGUIElementWidget : NGUIElementBaseWidget<UIWidget>
	{
        protected override void Awake()
        {
			base.Awake ();
        }
    }
}
