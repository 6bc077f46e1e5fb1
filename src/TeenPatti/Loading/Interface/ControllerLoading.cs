/*
 * Runs the Teen Patti loading screen on top of the common loading controller. It maps the spinner,
 * loading bar and label-cycle elements to the Teen Patti loading view and adds four spinner
 * messages to the label cycle. It also keeps the latest game state from game-state update events,
 * starting from OFFLINE.
 */
using CmnTools.Suice;
using BranoVex.CommonInterface;
using BranoVex.EventDispatcher;
using BranoVex.GameState.Event;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;
using BranoVex.State;
using BranoVex.Util;
using BranoVex.Util.TaskManager;
using Teenpatti.Interface.Views;
using TeenPatti.Interface;

namespace TeenPatti.Loading.Interface
{
    [Singleton]
    public class ControllerLoading : ControllerCommonLoading
    {
        private IControllerSubViewRotatingCard[] rotatingCards;
        private readonly IUnityTaskManager taskManager;
        /// <summary>
        /// Set to OFFLINE in SetupInterface, then replaced by each
        /// EventReceivedGameStateUpdatedPacket.
        /// </summary>
        private GameState gameState;

        [Inject]
        public ControllerLoading(
            IGuiService guiService,
            IUnityTaskManager taskManager) :
            base(guiService, taskManager)
        {
            this.taskManager = taskManager;
        }

        protected override void SetupInterface()
        {
            base.SetupInterface();
            gameState = GameState.OFFLINE;
        }

        [EventListener]
        private void GameStateUpdated(EventReceivedGameStateUpdatedPacket evt)
        {
            // Keeps only the newest state; earlier states are overwritten.
            gameState = evt.NewState;
        }

        public override void SetLoadingStatus(LoadingStatus loadingStatus)
        {
            base.SetLoadingStatus(loadingStatus);
        }

        /// <summary>
        /// Each element property looks up its element on the view at every access.
        /// </summary>
        protected override IGuiElement ElementSpinner
        {
            get { return View.GetElement(ElementsViewCommonLoading.ElementSpinner); }
        }

        protected override IGuiElement ElementLoadingBar
        {
            get { return View.GetElement(ElementsViewCommonLoading.LoadingBar); }
        }

        protected override IElementLabelCycle ElementLabelCycle
        {
            get
            {
                return View.GetElement<IElementLabelCycle>(ElementsViewCommonLoading.LabelCycle);
            }
        }

        protected override void AddLabelCycleKeys()
        {
            // The keys are added in order, message 1 to 4.
            ElementLabelCycle.AddKey(GameDataKey.ViewCommonLoading_SpinnerCycle_Message1);
            ElementLabelCycle.AddKey(GameDataKey.ViewCommonLoading_SpinnerCycle_Message2);
            ElementLabelCycle.AddKey(GameDataKey.ViewCommonLoading_SpinnerCycle_Message3);
            ElementLabelCycle.AddKey(GameDataKey.ViewCommonLoading_SpinnerCycle_Message4);
        }

        public override System.Enum GetViewName()
        {
            return SceneNames.ViewCommonLoading;
        }
    }
}
