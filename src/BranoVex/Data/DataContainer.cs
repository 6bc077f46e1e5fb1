/*
 * Wraps one value, remembers the value it started with, and notifies two kinds of listeners when
 * the value changes: typed subscribers to OnUpdatedEvent and parameterless generic actions.
 */
using System;
using System.Collections.Generic;

namespace BranoVex.Data
{
    public class DataContainer<T> : IDataContainer
    {
        private T data;
        private readonly T DefaultData;
        private readonly List<Action> genericUpdateListeners = new List<Action>();

        internal DataContainer(T data)
        {
            // The constructor value becomes both the current value and the default, so
            // ResetToDefault restores it.
            DefaultData = this.data = data;
        }

        public event Action<T> OnUpdatedEvent;

        public T Data
        {
            get { return data; }
            set
            {
                // Notifies only on a change: an int holding 5 stays quiet when set to 5 and fires
                // when set to 6. While the current value is null, any assignment fires, even null.
                if (Equals(data, null) || !data.Equals(value))
                {
                    data = value;
                    BroadcastOnUpdatedEvent();
                }
            }
        }

        /// <summary>
        /// Typed subscribers hear first, then generic listeners in the order they were added.
        /// </summary>
        public void BroadcastOnUpdatedEvent()
        {
            // Notify regular listeners
            if (OnUpdatedEvent != null)
            {
                OnUpdatedEvent(data);
            }
            // Notify generic listeners
            foreach (Action action in genericUpdateListeners)
            {
                // Adding or removing a generic listener from inside one of these callbacks changes
                // the list mid-loop, which makes the foreach throw.
                action();
            }
        }

        public override string ToString()
        {
            // Throws NullReferenceException when the value is null.
            return data.ToString();
        }

        public void AddUpdateListener(Action action)
        {
            genericUpdateListeners.Add(action);
        }

        public void RemoveUpdateListener(Action action)
        {
            genericUpdateListeners.Remove(action);
        }

        public void ResetToDefault()
        {
            // Goes through the setter, so listeners hear about it only if the current value
            // differs from the default.
            Data = DefaultData;
        }
    }
}
