/*
 * Runs the shared loading screen: once enabled, it resets the progress bar, animates dots in the
 * loading label and keeps the device awake. It also starts a 19-second timeout that sends the
 * player to the login view. A caller supplies a LoadingStatus, which each fixed update reads to
 * move the bar. When that status reports done, the view shows the complete label and disables
 * itself, unless showAnimation is set; then it also waits for SetAnimationStatus(true). Subclasses
 * provide the spinner, loading bar and label-cycle elements and the label keys they cycle.
 */
using BranoVex.EventDispatcher.Unity.UnityEventListeners;
using BranoVex.Infrastructure.Executor;
using BranoVex.Interface;
using BranoVex.Interface.Common.Login;
using BranoVex.Interface.Element;
using BranoVex.Util;
using BranoVex.Util.TaskManager;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace BranoVex.CommonInterface
{
    public abstract class ControllerCommonLoading : BranoVex.Interface.GuiViewController
    {
        /// <summary>
        /// Period in milliseconds of the repeating task that redraws the dots in the loading label.
        /// </summary>
        private const long REPEATING_TIME_MS = 500;
        private const int DISABLE_TIME_MS = 500;
        /// <summary>
        /// The timeout coroutine waits one second per step until this many steps have passed since
        /// loadingStartTime.
        /// </summary>
        private const int LOADING_TIMEOUT_DURATION = 19; // in seconds

        private readonly IUnityTaskManager taskManager;

        /// <summary>
        /// Realtime stamp set in OnEnabled and cleared to 0 in OnDisabled; the timeout coroutine
        /// compares against it to tell whether the same loading session is still open.
        /// </summary>
        private float loadingStartTime;
        private int dotCount = 1;
        private LoadingStatus loadingStatus;

        protected bool showAnimation;
        protected bool animationStatus;
        private bool taskedToDisable;
        BranoVex.Data.MappedDataContainer<string> dataLoading;
        /// <summary>
        /// Extra progress added to every reported value so the bar keeps creeping even when the
        /// status stalls; it is only ever increased.
        /// </summary>
        private float fakeTime = 0f;

        protected abstract IGuiElement ElementSpinner { get; }
        protected abstract IGuiElement ElementLoadingBar { get; }
        protected abstract IElementLabelCycle ElementLabelCycle { get; }

        protected ControllerCommonLoading(IGuiService guiService, IUnityTaskManager taskManager) : base(guiService)
        {
            this.taskManager = taskManager;
        }

        public bool LoadingBar
        {
            // Going through ShowLoadingBar, setting this also turns the spinner on and starts
            // label cycling, whatever the value.
            set { ShowLoadingBar(value); }
        }

        public override void Initialize()
        {
            base.Initialize();
            // move the current view to the loading interface layer
            UpdateInterfaceLayer(InterfaceLayer.LoadingInterface);
            // The view is moved to the loading layer before the precached view is set up, so it is
            // built in that layer.
            SetupPrecachedView();
        }

        protected override void SetupInterface()
        {
            SetLoadingComplete(false);
            AddLabelCycleKeys();
            LoadingBar = false;
        }

        protected abstract void AddLabelCycleKeys();

        private void ShowLoadingBar(bool isActive)
        {
            ElementLoadingBar.SetActive(isActive);
            ElementSpinner.SetActive(true);
            ElementLabelCycle.StartCyclingLabels();
        }

        protected override void OnEnabled()
        {
            // Reset to 0 on every enable so a reused view does not start from the last session's
            // progress.
            View.GetElement<IElementSlider>(BranoVex.Interface.Views.ElementsViewCommonLoading.ProgressBarLoading).SetValue(0);
            taskManager.AddRepetableTask(UpdateLoadingText, REPEATING_TIME_MS, true);
            // Unity's SleepTimeout.NeverSleep value, keeping the screen on while loading.
            Screen.sleepTimeout = -1;
            SetLoadingComplete(false);
            loadingStartTime = UnityEngine.Time.realtimeSinceStartup;
            taskManager.StartCoroutine(TimeOutLoading());
        }

        protected override void OnDisabled()
        {
            // Only when lobby or login is open is sleep given back to the system setting (-2);
            // otherwise the never-sleep value stays in force.
            if(GuiService.IsViewOpen<TeenPatti.Lobby.Interface.ControllerLobby>() 
                || GuiService.IsViewOpen<TeenPatti.Auth.ControllerLogin>())
            {
                Screen.sleepTimeout = -2;
            }
            // Clearing the stamp makes a still-running timeout coroutine end early and fail its
            // session check, so it will not open the login view.
            loadingStartTime = 0;
        }

        protected void SetLoadingComplete(bool isComplete)
        {
            View.GetElement<IElementLabel>(BranoVex.Interface.Views.ElementsViewCommonLoading.LabelLoading).SetActive(!isComplete);
            View.GetElement<IElementLabel>(BranoVex.Interface.Views.ElementsViewCommonLoading.LabelLoadingComplete).SetActive(isComplete);
        }

        public void SetAnimationStatus(bool status)
        {
            Debug.Log("Setting animation status: " + status + " loadingstatus: " + (loadingStatus == null ? "none" : loadingStatus.Name).ToString());
            // Only stores the flag; if loading is already done, the next fixed update calls
            // CheckAndDisable and disables the view.
            animationStatus = status;
        }

        public virtual void SetLoadingStatus(LoadingStatus loadingStatus)
        {
            this.loadingStatus = loadingStatus;
            // A status that is already done can disable the view at once, without waiting for a
            // fixed update.
            CheckAndDisable();
        }

        [BranoVex.EventDispatcher.EventListener]
        protected void OnFixedUpdate(BranoVex.EventDispatcher.Unity.UnityEventListeners.UnityFixedUpdateEvent fixedUpdateEvent)
        {
            // Runs on every fixed update while enabled and a status is set; once it is done, the
            // complete label is shown and disabling is retried each tick until any animation
            // reports finished.
            if (Enabled && loadingStatus != null)
            {
                UpdateProgress(loadingStatus.Progress);
                if (loadingStatus.IsDone)
                {
                    SetLoadingComplete(true);
                    CheckAndDisable();
                }
            }
        }

        private void CheckAndDisable()
        {
            if (loadingStatus != null && loadingStatus.IsDone)
            {
                // With showAnimation set, a done status alone is not enough; animationStatus must
                // also be true.
                if (showAnimation)
                {
                    if (animationStatus)
                    {
                        Debug.Log("#transition Animation compelte disabling");
                        Disable();
                    }
                }
                else
                {
                    Debug.Log("#transition loading compelte w/o animation disabling");
                    Disable();
                }
            }
        }

        private void checkReadyToDisable()
        {
            if (loadingStatus.IsDone && !taskedToDisable)
            {
                taskedToDisable = true;
                taskManager.AddTask(() =>
                {
                    if (loadingStatus != null && loadingStatus.IsDone)
                    {
                        taskedToDisable = false;
                        Debug.Log("Loading Status: " + loadingStatus.Name);
                        loadingStatus = null;
                        Disable();
                    }
                }, REPEATING_TIME_MS);
            }
            else if (taskedToDisable && !loadingStatus.IsDone)
            {
                taskedToDisable = false;
            }
        }

        public void UpdateProgress(float progress)
        {
            // The displayed value is the real progress plus the accumulated fake offset, not the
            // raw value.
            float fakeProgress = GetFakeProgress(progress);
            View.GetElement<IElementSlider>(BranoVex.Interface.Views.ElementsViewCommonLoading.ProgressBarLoading).SetValue(fakeProgress);
        }

        private float GetFakeProgress(float progress)
        {
            // Example: progress 0.5 and fakeTime 0.1 returns 0.6, and fakeTime then grows by
            // deltaTime/30; at 0.9 or more it grows three times slower, by deltaTime/90.
            float progressing = progress + this.fakeTime;
            float increasingTime = progressing < 0.9f
                ? RealTime.deltaTime / 30f
                : RealTime.deltaTime / 90f;

            fakeTime += increasingTime;
            return progressing;
        }

        private bool UpdateLoadingText()
        {
            View.GetElement<IElementLabel>(BranoVex.Interface.Views.ElementsViewCommonLoading.LabelLoading).UpdateGameDataParams(GetDots());
            // Enabled is handed back to the repeating task as its result after each redraw.
            return Enabled;
        }

        private string GetDots()
        {
            // dotCount cycles 1, 2, 3: calls return ".", "..", "..." and then, since the count
            // reached 4, reset to ".".
            dotCount = dotCount > 3 ? 1 : dotCount;
            string dotString = string.Concat(Enumerable.Repeat(".", dotCount).ToArray());
            dotCount += 1;
            return dotString;
        }

        private IEnumerator TimeOutLoading()
        {
            // time starts at the session stamp and gains 1 per one-second wait, so the loop makes
            // about 19 waits; startingTime keeps the stamp for the later session check.
            float time = loadingStartTime;
            float startingTime = this.loadingStartTime;
            while (time < LOADING_TIMEOUT_DURATION + loadingStartTime)
            {
                yield return new WaitForSeconds(1);
                time++;
            }
            // The login view opens only if this view is still enabled and the stamp is unchanged,
            // i.e. the same loading session timed out; the callback then disables the loading
            // view.
            if (Enabled && Mathf.Approximately(startingTime, this.loadingStartTime))
            {
                GuiService.OpenView<ControllerCommonLogin>((controller) => { Disable(); }, true);
            }
        }
    }
}
