/*
 * Registers the Teen Patti network, common-services and LeanTween modules with the Unity injector,
 * in that order.
 */
using BranoVex.Animation.Tween.LeanTween;
using BranoVex.Injector;
using TeenPatti.Network;

public class TeenPattiInjector : UnityInjector
{
    public TeenPattiInjector() : base()
    {
    }

    protected override void RegisterModules()
    {
        Injector.RegisterModule(new TeenPattiNetworkModule(Injector));
        Injector.RegisterModule(new TeenPatti.Injector.TeenPattiComonsModule());
        Injector.RegisterModule(new LeanTweenModule());
    }
}
