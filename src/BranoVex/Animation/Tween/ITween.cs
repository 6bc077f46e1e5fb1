namespace BranoVex.Animation.Tween
{
    /// <summary>
    /// A tween that is set up but not running yet.
    /// </summary>
    public interface ITween
    {
        /// <summary>
        /// Starts the tween, with every tween chained to it, and returns a handle to the running
        /// tweens.
        /// </summary>
        IActiveTween Start();
    }
}
