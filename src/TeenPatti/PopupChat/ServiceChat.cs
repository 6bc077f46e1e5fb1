/*
 * Turns server chat packets into EventChatMessage broadcasts and clears stale chat when the player
 * joins a different table. Each SM_PUBLIC_CHAT_MESSAGE is dropped while chat is off. Otherwise the
 * sender's display name is looked up by seat and the event is broadcast globally, where
 * ControllerPopupChat picks it up. The last seen table id is persisted in PlayerPrefs so that a
 * table change can be detected.
 */
using BranoVex;
using BranoVex.Chat;
using BranoVex.Data;
using BranoVex.EventDispatcher;
using BranoVex.Friend;
using BranoVex.GameState;
using BranoVex.Network;
using BranoVex.Network.Left;
using BranoVex.Network.Packets;
using BranoVex.Setting;
using TeenPatti.GameTable;
using TeenPatti.GameTable.PlayerSeat;
using TeenPatti.Network.Packets;
using UnityEngine;
using CmnTools.Suice;
using TeenPatti.PopupChat.Interface;

namespace TeenPatti.PopupChat
{
  [Singleton]
  public class ServiceChat : CommonServiceChat, IServiceChat
  {
        /// <summary>
        /// PlayerPrefs key holding the id of the last table whose info packet was seen, stored as a
        /// string.
        /// </summary>
        private const string PLAYER_PREF_CHAT_KEY = "chatKey";
        private readonly IServiceGameTable serviceGameTable;
        private readonly IControllerPopupChat controllerChat;
        private readonly IGlobalEventDispatcher eventDispatcher;


    [Inject]
    public ServiceChat(IControllerPopupChat controllerChat, IServiceGameTable serviceGameTable, DataCommonSetting settings, IGlobalEventDispatcher eventDispatcher) : base(settings)
    {
      this.controllerChat = controllerChat;
        this.eventDispatcher = eventDispatcher;
        this.serviceGameTable = serviceGameTable;
    }

        /// <summary>
        /// Read and write view of the inherited IsChatOn flag.
        /// </summary>
        public bool ChatEnabled 
        {
            get { return this.IsChatOn;}
            set { this.IsChatOn = value;}
        }



        [PacketListener]
        public void OnReceiveMessage(SM_PUBLIC_CHAT_MESSAGE packet)
        {
            // While chat is off, incoming messages are discarded, not queued, so they never appear
            // later.
            if (!this.ChatEnabled)
                return;
            // The display name comes from the player currently in the sender's seat at the time
            // the packet arrives.
            IPlayerGameData gamePlayerByIndex = this.serviceGameTable.GetGamePlayerByIndex(packet.senderSeatId);
            IChatMessage pEvtData = (IChatMessage) new ChatMessage(packet.senderSeatId, gamePlayerByIndex.PlayerInfo.DisplayName.Data, packet.message, "#01bafa");
            this.eventDispatcher.BroadcastEvent(new EventChatMessage()
            {
                Message = pEvtData
            });
        }

        [PacketListener]
        public void OnTableInfo(SM_TABLE_INFO packet)
        {
            // With no stored key the default is an empty string, which never equals a numeric id,
            // so the first table info always clears the window.
            string str = PlayerPrefs.GetString(PLAYER_PREF_CHAT_KEY, string.Empty);

            string tableId = packet.id.ToString();
            // Example: the stored value is "42". A packet with id 42 leaves the chat as it is,
            // while id 43 clears the window and stores "43".
            if (!str.Equals(tableId))
            {
                this.controllerChat.ClearChatWindow();
                PlayerPrefs.SetString(PLAYER_PREF_CHAT_KEY, tableId);
            }
        }
    }
}
