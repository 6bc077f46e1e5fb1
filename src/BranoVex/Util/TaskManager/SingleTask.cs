using System;

namespace BranoVex.Util.TaskManager
{
    /// <summary>
    /// Runs its action once, after the delay.
    /// </summary>
    public class SingleTask : Task
    {
        readonly Action taskFunction;

        public SingleTask(Action taskFunction, long delayInMillis) : base(delayInMillis)
        {
            this.taskFunction = taskFunction;
        }

        internal override bool Run()
        {
            taskFunction();
            return false;
        }
    }
}
