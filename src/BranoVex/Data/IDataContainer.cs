/*
 * Lets callers add and remove parameterless update listeners on a data holder.
 */
using System;

namespace BranoVex.Data
{

    public interface IDataContainer
    {
        void AddUpdateListener(Action action);
		void RemoveUpdateListener(Action action);
    }
}
