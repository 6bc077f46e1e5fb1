using CmnTools.Suice;
using BranoVex.Animation.Tween;


namespace TeenPatti.GameTable.Queue
{
	/// <summary>
	/// Bound to QueueHandAnimation, a different type from the QueueAnimation behind
	/// IQueueAnimation.
	/// </summary>
	[ImplementedBy(typeof(QueueHandAnimation))]
	public interface IQueueHandAnimation
	{
		/// <summary>
		/// Add the specified Tween to the Queue
		/// </summary>
		/// <param name="tween">Tween.</param>
		void Add(ITween tween);

		/// <summary>
		/// Returns true if the Queue is empty
		/// </summary>
		/// <returns><c>true</c>, if empty was ised, <c>false</c> otherwise.</returns>
		bool IsEmpty();

		/// <summary>
		/// Clear the Queue
		/// </summary>
		void Clear();
	}
}
