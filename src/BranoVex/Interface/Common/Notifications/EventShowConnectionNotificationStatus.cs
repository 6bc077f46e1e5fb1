using BranoVex.EventDispatcher;

namespace BranoVex.Interface.Common.Notifications
{
    /// <summary>
    /// Dispatched so listeners know whether to show connection notifications. True means show them.
    /// </summary>
    class EventShowConnectionNotificationStatus : DispatchedEvent
    {
        /// <value>Field <c>showConnectionNotifications</c> determines if connection notifications should be shown or not by the implementations</value>
        public bool showConnectionNotifications;

        public EventShowConnectionNotificationStatus(bool status = true)
        {
            this.showConnectionNotifications = status;
        }
    }
}
