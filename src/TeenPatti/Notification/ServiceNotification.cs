/*
 * Turns each server SM_NOTIFICATION packet into a notification task and broadcasts it on the
 * global event dispatcher.
 */
using CmnTools.Helper;
using BranoVex.EventDispatcher;
using BranoVex.Interface.Common.Notification;
using BranoVex.Network.Packets;
using BranoVex.Notification;
using CmnTools.Suice;
using TeenPatti.Network.Packets;

namespace TeenPatti.Notification
{
	[Singleton]
	public class ServiceNotification
	{
        [Inject]
		public ServiceNotification(GlobalEventDispatcher ged)
		{
		    this.ged = ged;
		}

	    [PacketListener]
	    public void OnSmNotification(SM_NOTIFICATION packet)
        {
	        NotificationStyle style = packet.style;
            
            // Title and message are both wrapped with the Notification_Server_Message key. The
            // task is flagged for the LOBBY and TABLE states together, at normal priority, and
            // keeps the packet's style.
            ged.BroadcastEvent(new EventNotification(new TaskNotification(
                new BranoVex.Data.DataContainer<BranoVex.Localization.ILocalizationText>(BranoVex.Data.GameDataKeyHelper.ToLocalizationText(BranoVex.Interface.Views.GameDataKey.Notification_Server_Message, packet.title)),
                new BranoVex.Data.DataContainer<BranoVex.Localization.ILocalizationText>(BranoVex.Data.GameDataKeyHelper.ToLocalizationText(BranoVex.Interface.Views.GameDataKey.Notification_Server_Message, packet.message)),
                BranoVex.State.GameState.LOBBY | BranoVex.State.GameState.TABLE, EnumNotificationPriority.NORMAL, 3000L, style, null)));
	    }
	    private readonly GlobalEventDispatcher ged;
	}
}
