/*
 * Overrides three common service bindings with Teen Patti versions: the rating popup, the rating
 * condition checker and the player service, each as a singleton.
 */
using CmnTools.Suice;
using BranoVex.Injector;
using BranoVex.Interface.Common.PopupRating;
using BranoVex.Player;
using BranoVex.Scripts.Rate;
using TeenPatti.PopupRate;
using TeenPatti.Player;


namespace TeenPatti.Injector
{
    public class TeenPattiComonsModule : UnityCommonsModule
    {
        public TeenPattiComonsModule()
        {
            
        }

        /// <summary>
        /// Each Bind maps a base or interface type to its Teen Patti implementation with a single
        /// shared instance.
        /// </summary>
        protected override void ConfigureCommonServiceImplementations()
        {
            Bind<ControllerCommonPopupRating>().To<ControllerPopupTeenPattiRate>().In(Scope.SINGLETON);
            Bind<RateConditionChecker>().To<TeenPattiRateConditionChecker>().In(Scope.SINGLETON);
            Bind<IPlayerService>().To<PlayerService>().In(Scope.SINGLETON);
        }
    }
}
