/*
 * Tween queue for table animations that can be added to, tested for emptiness and cleared; bound
 * to QueueAnimation.
 */
using CmnTools.Suice;
using BranoVex.Animation.Tween;
using TeenPatti.GameTable.Queue;


namespace TeenPatti.GameTable.Interface
{
	[ImplementedBy(typeof(QueueAnimation))]
	public interface IQueueAnimation
	{
		void Add(ITween tween);
		bool IsEmpty();
		void Clear();
	}
}
