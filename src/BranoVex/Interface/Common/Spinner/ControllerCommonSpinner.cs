/*
 * Loading spinner view that sits on the loading interface layer, starts disabled, and hides itself
 * once the loading status it was given reports that it is done. SetLoadingStatus stores the
 * status, and the fixed-update listener polls it on every fixed step.
 */
namespace BranoVex.Interface.Common.Spinner
{
    using BranoVex.EventDispatcher;
    using BranoVex.EventDispatcher.Unity.UnityEventListeners;
    using BranoVex.Util;

    /// <summary>
    ///     The main spinner interface
    /// </summary>
    public abstract class ControllerCommonSpinner : GuiViewController
    {
        private LoadingStatus loadingStatus;

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerCommonSpinner"/> class.
        /// </summary>
        /// <param name="guiService">The gui service.</param>
        public ControllerCommonSpinner(IGuiService guiService)
            : base(guiService)
        {
        }

        #endregion

        #region Overrides of GuiViewController

        public override void Initialize()
        {
            base.Initialize();
            this.InterfaceLayerData.Data = InterfaceLayer.LoadingInterface;
            this.SetupPrecachedView();
        }

        /// <summary>
        /// Sets up the interface as disabled.
        /// </summary>
        protected override void SetupInterface()
        {
            this.Disable();
        }

        #endregion

        public void SetLoadingStatus(LoadingStatus loadingStatus)
        {
            this.loadingStatus = loadingStatus;
        }

        [EventListener]
        protected void OnFixedUpdate(UnityFixedUpdateEvent fixedUpdateEvent)
        {
            // With no status set, an enabled spinner stays visible until something else disables
            // it. The status is cleared before disabling, so a finished status cannot hide a later
            // showing of the spinner.
            if (this.Enabled && this.loadingStatus != null && this.loadingStatus.IsDone)
            {
                this.loadingStatus = null;
                this.Disable();
            }
        }
    }
}
