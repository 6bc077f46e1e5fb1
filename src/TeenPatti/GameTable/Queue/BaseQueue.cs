/*
 * FIFO runner. Adding to an empty queue executes the item at once. Each Unity update event then
 * polls the head item, and once IsFinished reports true the item is dequeued and the next one, if
 * any, is executed.
 */
using System;
using System.Collections.Generic;
using BranoVex.EventDispatcher;
using BranoVex.EventDispatcher.Unity;

namespace TeenPatti.GameTable.Queue
{
	public abstract class BaseQueue<T>
	{
		Queue<T> queue;
        protected abstract bool IsFinished(T item);
        protected abstract void Execute(T item);
		protected BaseQueue ()
		{
			queue = new Queue<T> ();
		}

		public void Add (T obj)
		{
			// Null items are refused with NullReferenceException before queuing.
			if(obj == null)
			{
				throw new NullReferenceException();
			}
			
			queue.Enqueue (obj);

			if(queue.Count == 1) {
				Execute (queue.Peek ());
			}
		}

		[EventListener]
		protected void UnityUpdate(BranoVex.EventDispatcher.Unity.UnityEventListeners.UnityUpdateEvent evt){
            if (queue.Count > 0 && IsFinished(queue.Peek()))
            {
                queue.Dequeue();
                ExecuteNext();
			}
		}

		void ExecuteNext()
		{
			if(queue.Count > 0)
			{
				Execute(queue.Peek());
			}
		}

		public bool IsEmpty()
		{
			return queue.Count == 0;
		}

		protected void Clear ()
		{
			queue.Clear();
		}
	}
}
