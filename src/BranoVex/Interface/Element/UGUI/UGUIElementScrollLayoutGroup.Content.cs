using UnityEngine;
using UnityEngine.UI;

namespace BranoVex.Interface.Element.UGUI
{
    public partial class UGUIElementScrollLayoutGroup
    {
        /// <summary>
        /// The layout group lays the items out again on the next layout pass.
        /// </summary>
        public override void UpdateContent()
        {
            LayoutRebuilder.MarkLayoutForRebuild(GetContentRectTransform());
        }

        public override void ResetContentPosition()
        {
            LayoutGroup.transform.localPosition = Vector3.zero;
        }
    }
}
