/*
 * Wraps a UGUI Image as a panel whose sprite can be replaced from a Resources path; depth changes
 * are not applied and only log an error.
 */
using BranoVex.Interface.Element;
using BranoVex.Interface.Element.UGUI;
using BranoVex.Interface.UGUI;
using UnityEngine;
using UnityEngine.UI;

namespace BranoVex.Interface.UGUI
{
    using Image = UnityEngine.UI.Image;

    [RequireComponent(typeof(Image))]
    public class UGUIElementPanel : UGUIElementGraphic<Image>, IElementPanel
    {
        protected override void Awake()
        {
            base.Awake();
        }

        public void SetDepth(int depth)
        {
            Debug.LogError("SetDepth on Panel currently not supported with UGUI.");
        }

        /// <summary>
        /// Swaps the current sprite for the one loaded by name.
        /// </summary>
        public void SetPanelImage(string spriteName)
        {
            // A path with no Sprite loads null, which leaves the Image without a sprite.
            Component.sprite = Resources.Load<Sprite>(spriteName);
        }
    }
}
