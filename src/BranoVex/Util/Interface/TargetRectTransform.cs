/*
 * Makes this RectTransform follow a target's position, scale and size, adding Offset to copied
 * positions and Padding to copied dimensions. Each update acts only when the target's hasChanged
 * flag is set, except that size is also reapplied whenever Padding differs from the last applied
 * value kept in setPadding.
 */
using UnityEngine;
using System;

namespace BranoVex.Util.Interface
{
	[RequireComponent(typeof(RectTransform))]
	[ExecuteInEditMode]
	public sealed class TargetRectTransform : ModifyRectTransform
	{
		public RectTransform TargetRect;
		public bool CopyGlobalPosition;
		public bool CopyLocalPosition;

		public bool CopyLocalScale;
		public bool CopyWidth;
		public bool CopyHeight;
		public Vector3 Offset;
		public Vector2 Padding;
		private Vector2 setPadding;

		private void UpdateScale()
		{
			if (TargetRect != null && TargetRect.hasChanged && CopyLocalScale) {
				ThisRect.localScale = TargetRect.localScale;
			}
		}

		private void UpdatePosition()
		{
			if (TargetRect != null && TargetRect.hasChanged) {
				// Global copying takes precedence when both position flags are set.
				if (CopyGlobalPosition) {
					ThisRect.position = TargetRect.position + Offset;
				} else if (CopyLocalPosition) {
					ThisRect.localPosition = TargetRect.localPosition + Offset;
				}
			}
		}

		private void UpdateSizeDelta()
		{
			if (TargetRect != null && (!setPadding.Equals(Padding) || (TargetRect.hasChanged && (CopyWidth || CopyHeight)))) {

				// With exactly one flag set, only that dimension is copied; with both set or
				// neither set, the full size is applied. A change to Padding alone therefore
				// resizes both dimensions even when neither flag is set.
				if (CopyWidth != CopyHeight) {
					if (CopyWidth) {
						SetWidth(TargetRect.rect.width + Padding.x);
					} else if (CopyHeight) {
						SetHeight(TargetRect.rect.height + Padding.y);
					}
				} else {
					SetSize(new Vector2(TargetRect.rect.width + Padding.x, TargetRect.rect.height + Padding.y));
				}

				// Recording the applied padding stops the padding test from triggering again until
				// Padding changes.
				setPadding = Padding;
			}
		}

		private class ExRectTransformNullPointer : Exception
		{
			public ExRectTransformNullPointer()
			{
			}
		}
	}
}
