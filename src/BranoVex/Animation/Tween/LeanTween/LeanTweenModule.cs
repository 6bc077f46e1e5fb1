using CmnTools.Suice;

namespace BranoVex.Animation.Tween.LeanTween
{
    /// <summary>
    /// Makes LeanTween the engine behind every ITweenFactory.
    /// </summary>
    public class LeanTweenModule : AbstractModule
    {
        public override void Configure()
        {
            Bind<ITweenFactory>().To<LeanTweenFactory>().In(Scope.SINGLETON);
        }
    }
}
