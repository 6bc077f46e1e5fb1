/*
 * Caches the object's RectTransform and resizes it by moving its offsets so the pivot point stays
 * in place; SetWidth and SetHeight each keep the other dimension unchanged.
 */
using UnityEngine;

namespace BranoVex.Util.Interface
{
	[ExecuteInEditMode]
	public class ModifyRectTransform : MonoBehaviour
	{
		protected RectTransform ThisRect;

		protected virtual void Awake()
		{
			if (ThisRect == null) {
				ThisRect = GetComponent<RectTransform>();
			}
		}

		public virtual void SetSize(Vector2 newSize)
		{
			var oldRect = ThisRect.rect.size;
			var deltaSize = newSize - oldRect;
			// The size change is split according to the pivot: with pivot.x at 0.5, widening from
			// 100 to 140 moves offsetMin.x 20 left and offsetMax.x 20 right, while with pivot.x at
			// 0 all 40 go to the right edge.
			ThisRect.offsetMin = ThisRect.offsetMin - new Vector2(deltaSize.x * ThisRect.pivot.x, deltaSize.y * ThisRect.pivot.y);
			ThisRect.offsetMax = ThisRect.offsetMax + new Vector2(deltaSize.x * (1f - ThisRect.pivot.x), deltaSize.y * (1f - ThisRect.pivot.y));
		}

		public void SetWidth(float newSize)
		{
			SetSize(new Vector2(newSize, ThisRect.rect.size.y));
		}

		public void SetHeight(float newSize)
		{
			SetSize(new Vector2(ThisRect.rect.size.x, newSize));
		}
	}
}
