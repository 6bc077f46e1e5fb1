using CmnTools.Suice;
using BranoVex.Animation.Tween;


namespace TeenPatti.GameTable.Queue
{
	/// <summary>
	/// Bound to QueueTableMessage. Unlike the tween queues, it holds TableMessageData items rather
	/// than tweens.
	/// </summary>
	[ImplementedBy(typeof(QueueTableMessage))]
	public interface IQueueTableMessage
	{
		/// <summary>
		/// Add the specified item to the Queue
		/// </summary>
		/// <param name="item">Item.</param>
		void Add(TableMessageData item);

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
