/*
 * Shows one notification at a time on one of two bars, normal or admin, chosen by the
 * notification's style, and holds the rest in a priority queue. Notifications come in through
 * AddNotification, the EventNotification listener or CheckIfAdded. Each one is sorted into
 * priorityQueue and shown at once if nothing is up or if it outranks the current one.
 * ShowNextNotification takes the head, binds both label pairs to its title and message, and
 * schedules its own hide; when that hide finishes it moves on to the next queued item. A return
 * from TABLE to LOBBY drops queued TABLE items and whatever is on screen.
 */
using BranoVex.Animation.Tween;
using BranoVex.EventDispatcher;
using BranoVex.GameState.Event;
using BranoVex.Interface.Element;
using System;
using System.Collections.Generic;
using BranoVex.Interface.Views;
using System.Linq;
using BranoVex.Localization;
using BranoVex.Notification;
using BranoVex.State;
using BranoVex.Util.TaskManager;
using UnityEngine;

namespace BranoVex.Interface.Common.Notification
{
    using GameState = BranoVex.State.GameState;

    public abstract class ControllerCommonNotification : GuiViewController
    {
        private const Single TWEEN_TIME = 0.30f;
        private const Double SECONDS_SHOW_DURATION = 3.0;

        protected readonly IUnityTaskManager TaskManager;

        /// <summary>
        /// Kept sorted from the highest Priority down, so the next notification to show is always
        /// First().
        /// </summary>
        private readonly List<TaskNotification> priorityQueue = new List<TaskNotification>();
        /// <summary>
        /// Null while no bar is up, and isShowing reads it. ShowNextNotification sets it last.
        /// </summary>
        private TaskNotification currentNotification;

        protected ControllerCommonNotification(IGuiService guiService, IUnityTaskManager taskManager)
            : base(guiService)
        {
            TaskManager = taskManager;
        }

        private IElementLabel LabelTitleNormal { get { return View.GetElement<IElementLabel>(ElementsViewCommonNotification.ElementLabelTitleNormal); } }
        private IElementLabel LabelMessageNormal { get { return View.GetElement<IElementLabel>(ElementsViewCommonNotification.ElementLabelMessageNormal); } }
        private IElementButton NotificationBarNormal { get { return View.GetElement<IElementButton>(ElementsViewCommonNotification.ElementButtonNotificationNormal); } }

        private IElementLabel LabelTitleAdmin { get { return View.GetElement<IElementLabel>(ElementsViewCommonNotification.ElementLabelTitleAdmin); } }
        private IElementLabel LabelMessageAdmin { get { return View.GetElement<IElementLabel>(ElementsViewCommonNotification.ElementLabelMessageAdmin); } }
        private IElementButton NotificationBarAdmin { get { return View.GetElement<IElementButton>(ElementsViewCommonNotification.ElementButtonNotificationAdmin); } }
        
        private Boolean isShowing { get { return currentNotification != null; } }

        protected override void SetupInterface()
        {
            // Both bars start collapsed at scale (0,0,1). ShowWithAnim later tweens the chosen bar
            // to (1,1,1).
            Hide();
            var regardsTransform = View.GetElement(ElementsViewCommonNotification.Panel).RectTransform;
            // Sets the panel's top offset to 0 and keeps its current right offset.
            regardsTransform.offsetMax = new Vector2(regardsTransform.offsetMax.x, 0);
        }
        protected Boolean CheckIfAdded(TaskNotification newTask)
        {
            // List.Contains finds the same instance here, because TaskNotification does not
            // override Equals. A notification already shown or queued is not added a second time.
            if (currentNotification == newTask ||
                    priorityQueue.Contains(newTask))
                return true;

            AddNotification(newTask);
            return false;
        }
        protected override void RegisterClickHandler()
        {
            NotificationBarNormal.Register(OnClickNotification, false);
            NotificationBarAdmin.Register(OnClickNotification, false);
        }
        public override void Initialize()
        {
            base.Initialize();
            InterfaceLayerData.Data = InterfaceLayer.LoadingInterface;
            SetupPrecachedView();
        }

        [EventListener]
        protected void HandleGameStateUpdate(EventGameStateUpdated evt)
        {
            var gameState = evt.GameState;
            if (gameState == GameState.LOBBY)
            {
                // Only a TABLE to LOBBY transition changes anything.
                if (evt.PreviousGameState == GameState.TABLE)
                {
                    priorityQueue.RemoveAll(t => t.GameState == GameState.TABLE);
                    Debug.Log("Removing all game table notifications");

                    if (isShowing)
                    {
                        // The shown notification is dropped whatever its own GameState. Clearing
                        // currentNotification first turns its pending hide timer into a no-op and
                        // stops ShowNextNotification from putting it back in the queue.
                        currentNotification = null;
                        Hide();
                        // Needed because ShowNextNotification calls First(), which throws on an
                        // empty list.
                        if (priorityQueue.Count > 0)
                        {
                            ShowNextNotification();
                        }
                    }
                }
            }
        }

        [EventListener]
        protected void HandleAddNotificationEvent(EventNotification notification)
        {
            AddNotification(notification.taskNotification);
        }

        public void AddNotification(TaskNotification taskNotification)
        {
            priorityQueue.Add(taskNotification);
            priorityQueue.Sort(SortByPriority);

            // Preempts only on a strictly higher priority, and enum CompareTo compares underlying
            // values. Example: if the current value is 1, a new item with 2 shows now, while a new
            // item with 1 waits in the queue.
            if (!isShowing || (isShowing && HaveGreaterPriority()))
            {
                ShowNextNotification();
            }
        }

        private void ShowNextNotification()
        {
            var newNotification = priorityQueue.First();
            // Removes every reference to the head, so an instance added twice is shown once.
            priorityQueue.RemoveAll(task => task == newNotification);

            // A preempted notification still inside its time goes back into the queue and later
            // restarts with a fresh DurationMs. Example: A (3000 ms) shows at 0 s and a higher B
            // arrives at 1 s. A is requeued, A's 3 s timer finds B current and does nothing, and
            // after B hides at about 4 s, A shows again until about 7 s.
            if (isShowing && !IsShownFullDuration())
            {
                priorityQueue.Add(currentNotification);
            }

            // IsShownFullDuration compares against this finish time.
            var finishTime = DateTime.Now.AddMilliseconds(newNotification.DurationMs);
            newNotification.UpdateFinishTime(finishTime);

            UpdateMessage(newNotification.Message.Data);
            // Later changes to the title or message containers update the labels while the item is
            // shown. The hide callback unsubscribes these handlers.
            newNotification.Message.OnUpdatedEvent += UpdateMessage;
            UpdateTitle(newNotification.Title.Data);
            newNotification.Title.OnUpdatedEvent += UpdateTitle;

            // The bar is tweened in only from idle. When one notification replaces another the bar
            // is already up, so the start callback fires at once.
            if (!isShowing) ShowWithAnim(newNotification.Style, () => newNotification.StartEventCallback());
            else newNotification.StartEventCallback();

            // The hide is scheduled after DurationMs, and only if this same notification is still
            // current; a replaced notification's timer does nothing. The callback then chains to the
            // next queued item.
            TaskManager.AddTask(() => { if (currentNotification == newNotification) HideWithAnim(newNotification.Style, ()=>
            {
                if (currentNotification != null)
                {
                    currentNotification.Message.OnUpdatedEvent -= UpdateMessage;
                    currentNotification.Title.OnUpdatedEvent -= UpdateTitle;

                    // Moves on to the next item only when the item just hidden is still current
                    // and more are queued. Otherwise the controller goes idle until the next
                    // AddNotification.
                    if (currentNotification == newNotification &&
                            priorityQueue.Count > 0)
                    {
                        currentNotification = null;
                        ShowNextNotification();
                    }
                    else
                    {
                        currentNotification = null;
                    }
                }
            }); }, newNotification.DurationMs);

            // Assigned last so that the isShowing checks above still see the previous
            // notification.
            currentNotification = newNotification;
        }
        private void UpdateStyle(NotificationStyle style)
        {
        }
        private void UpdateTitle(ILocalizationText title)
        {
            // Both styles' labels get the same text, so either bar is ready whichever style comes
            // next.
            LabelTitleNormal.SetGameDataText(title);
            LabelTitleAdmin.SetGameDataText(title);
        }
        private void UpdateMessage(ILocalizationText message)
        {
            LabelMessageNormal.SetGameDataText(message);
            LabelMessageAdmin.SetGameDataText(message);
        }
        private void ShowWithAnim(NotificationStyle style, Action onCompletion = null)
        {
            var t = GetBarForStyle(style).Tween(TWEEN_TIME).TweenScale(new Vector3(1, 1, 1));
            if (onCompletion != null) t.AddCompletionHandlerAction(onCompletion);
            t.Start();
        }
        private void Hide()
        {
            Debug.Log("Hiding immediately");
            NotificationBarAdmin.SetLocalScale(new Vector3(0, 0, 1));
            NotificationBarNormal.SetLocalScale(new Vector3(0, 0, 1));
        }
        private void HideWithAnim(NotificationStyle style, Action onCompletion = null)
        {
            var t = GetBarForStyle(style).Tween(TWEEN_TIME).TweenScale(new Vector3(0, 0, 1));
            if (onCompletion != null) t.AddCompletionHandlerAction(onCompletion);
            t.Start();
        }

        private IElementButton GetBarForStyle(NotificationStyle style)
        {
            // Every style other than ADMIN uses the normal bar.
            return style == NotificationStyle.ADMIN ? NotificationBarAdmin : NotificationBarNormal;
        }

        private Boolean IsShownFullDuration()
        {
            // Needs a current notification; the only caller runs with isShowing true.
            return currentNotification.IsShownFullDuration(DateTime.Now);
        }
        private Boolean HaveGreaterPriority()
        {
            // Called only right after an insertion, so First() has an item, and only while a
            // notification is current.
            return priorityQueue.First().Priority.CompareTo(currentNotification.Priority) > 0;
        }

        /// <summary>
        /// Descending comparison for List.Sort. The order is unstable between equal priorities.
        /// </summary>
        private static Int32 SortByPriority(TaskNotification taskA, TaskNotification taskB)
        {
            return taskB.Priority.CompareTo(taskA.Priority);
        }

        private void OnClickNotification(IGuiElement el)
        {
        }
    }
}
