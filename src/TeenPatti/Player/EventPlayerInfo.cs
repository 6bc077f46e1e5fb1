/*
 * Event broadcast once the local player's data has been built from the server's player info.
 */
using BranoVex.EventDispatcher;
using BranoVex.Player;
using TeenPatti.Network.Packets;

namespace TeenPatti.Player
{
	public class EventPlayerInfo : DispatchedEvent
	{  
		public readonly IPlayerData PlayerInfo;
		public EventPlayerInfo(IPlayerData playerInfo)
		{
			PlayerInfo = playerInfo;
		}
	}
}
