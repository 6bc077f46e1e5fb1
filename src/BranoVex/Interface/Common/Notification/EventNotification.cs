/*
 * Carries a TaskNotification through the event dispatcher to the notification controller's
 * listener.
 */
using BranoVex.EventDispatcher;

namespace BranoVex.Interface.Common.Notification
{
    public class EventNotification : DispatchedEvent
    {
        public TaskNotification taskNotification;

        public EventNotification(TaskNotification notification)
        {
            taskNotification = notification;
        }
    }
}
