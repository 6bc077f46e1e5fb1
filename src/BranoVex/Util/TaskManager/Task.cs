namespace BranoVex.Util.TaskManager
{
    /// <summary>
    /// Work scheduled on the task manager. A cancelled task never runs again.
    /// </summary>
    public abstract class Task
    {
        internal readonly long DelayInMillis;
        internal float DueTime;
        internal bool IsDone;

        protected Task(long delayInMillis)
        {
            DelayInMillis = delayInMillis;
        }

        public bool IsCancelled { get; set; }

        public void Cancel()
        {
            IsCancelled = true;
        }

        /// <summary>
        /// Returns true to run again after the delay.
        /// </summary>
        internal abstract bool Run();
    }
}
