using System;

namespace BranoVex.Util.TaskManager
{
    /// <summary>
    /// Runs its function every delay for as long as it returns true.
    /// </summary>
    public class RepeatableTask : Task
    {
        readonly Func<bool> taskFunction;

        public RepeatableTask(Func<bool> taskFunction, long delayInMillis) : base(delayInMillis)
        {
            this.taskFunction = taskFunction;
        }

        internal override bool Run()
        {
            return taskFunction();
        }
    }
}
