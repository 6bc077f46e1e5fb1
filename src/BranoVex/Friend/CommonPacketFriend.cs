/*
 * Translates incoming friend packets into dispatcher events, so the rest of the client never
 * handles raw packets. Each [PacketListener] method takes one server message type and broadcasts a
 * matching event on the shared GlobalEventDispatcher, which ServiceFriend listens to. Friend list
 * entries are converted from the packet's FriendData type into BranoVex.Friend.FriendData before
 * broadcasting.
 */
using CmnTools.Suice;
using BranoVex.EventDispatcher;
using BranoVex.Network.Packets;
using BranoVex.Friend.Event;
using TeenPatti.Network.Packets;

namespace BranoVex.Friend {
	[Singleton]
	public class CommonPacketFriend 
	{
        public readonly GlobalEventDispatcher eventDispatcher;

        [Inject]
        public CommonPacketFriend(GlobalEventDispatcher eventDispatcher)
		{
            this.eventDispatcher = eventDispatcher;
		}

		[PacketListener]
        private void OnFriendStatusChange(SM_FRIEND_STATE_CHANGE packet)
		{
            eventDispatcher.BroadcastEvent(new EventReceivedFriendStatusPacket(packet.playerId, packet.online, packet.atTheTable));
		}

		[PacketListener]
        private void OnReceivedFriendList(SM_FRIEND_INFO packet)
		{
            FriendData[] friendsList = new FriendData[packet.friendsList.Length];
			for(int i = 0; i < friendsList.Length; i++) {
                TeenPatti.Network.Packets.FriendData packetFriendData = packet.friendsList[i];
                friendsList[i] = new Friend.FriendData(packetFriendData.friendId, packetFriendData.friendUserName, packetFriendData.friendFacebookId, packetFriendData.online, packetFriendData.online);
			}
            // firstPacket becomes ResetData, so ServiceFriend clears its stored friends only when
            // a packet starts a new list and merges any later packets.
            eventDispatcher.BroadcastEvent(new EventReceivedFriendListPacket(friendsList, packet.firstPacket));
		}
	}
}
