/*
 * Wraps an NGUI scroll view and the grid inside it. Position requests only set flags, and
 * LateUpdate applies them once at the end of the frame, after content changes made during Update.
 * A reset is handled before an update in the same frame, and enabling the object always queues an
 * update. Grid layout goes through Reposition, with inactive children hidden.
 */
using BranoVex.Util.Precondition;
using UnityEngine;

namespace BranoVex.Interface.Element.NGUI
{
	[RequireComponent (typeof (Rigidbody))]
    [RequireComponent (typeof (UIScrollView))]
	[RequireComponent (typeof (UIPanel))]
    public sealed class NGUIElementScroll:
        GuiElement,
        IElementScroll
    {
		private UIScrollView Widget;
		public UIGrid Grid;
        public UIScrollView ScrollView;
        private bool isResetScrollPos;
        private bool isUpdateScrollPos;
        private bool isPanelLateEnable;
        public Transform Transform { get { return transform; } }
        public RectTransform RectTransform { get { return transform as RectTransform; } }

        private void OnEnable()
        {
            UpdateScrollPosition();
        }

        private void LateUpdate()
        {
            if (isResetScrollPos)
            {
                ScrollView.ResetPosition();
                ScrollView.UpdateScrollbars(true);
                isResetScrollPos = false;
            }

            if (isUpdateScrollPos)
            {
                ScrollView.UpdatePosition();
                ScrollView.UpdateScrollbars(true);
                isUpdateScrollPos = false;
            }
        }

        public void ResetScrollPosition()
        {
            isResetScrollPos = true;
        }

        public void UpdateScrollPosition()
        {
            isUpdateScrollPos = true;
        }

		/// <summary>
		/// Acts at once on the scroll view found on this object, while the flagged requests use the
		/// assigned ScrollView field.
		/// </summary>
		public void ResetPosition()
		{
			Widget.ResetPosition();
		}

		public void ResetContentPosition()
		{
			// Moves the grid back to its parent's origin without laying out its children again.
			Grid.transform.localPosition = Vector3.zero;
		}

		public void UpdateContent()
		{
			Preconditions.CheckNotNullCondition(Grid, "You can need to drag Grid into NGUIElement Scroll first to update grid..");
			Grid.Reposition();
		}

		public Transform GetContentTransform()
		{
			return Grid.transform;
		}

		public RectTransform GetContentRectTransform()
		{		
			RectTransform rt = Grid.gameObject.GetComponent<RectTransform>();
			// When missing, the component is added and the recursive call finds and returns it on
			// the second pass.
			if(rt == null)
				Grid.gameObject.AddComponent<RectTransform>();
			return rt == null ? GetContentRectTransform() : rt;
		}

        protected override void Awake()
        {
            base.Awake();
			Widget = GetComponent<UIScrollView>();

			if (Grid != null)
			{
				// Inactive children then take no slot when the grid repositions.
				Grid.hideInactive = true;
				UpdateContent();
			}

            // Dragging is turned off while the content fits inside the view.
            if (ScrollView)
                ScrollView.disableDragIfFits = true;
        }
    }
}
