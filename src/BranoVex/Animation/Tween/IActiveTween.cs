namespace BranoVex.Animation.Tween
{
    /// <summary>
    /// Handle to a running tween. Destroy stops it where it is, without its completion handlers.
    /// </summary>
    public interface IActiveTween
    {
        bool IsFinished { get; }
        bool IsPaused { get; }

        void Pause();
        void Resume();
        void Destroy();
    }
}
