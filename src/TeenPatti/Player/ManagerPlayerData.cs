/*
 * Creates and updates player data for TeenPatti on top of the shared player-data manager. A packet
 * listener passes avatar changes from the server to the base, and Instantiate builds a PlayerData
 * from info and stats packets.
 */
using CmnTools.Suice;
using BranoVex.Container;
using BranoVex.Image;
using BranoVex.Network.Packets;
using BranoVex.Player;
using TeenPatti.Avatar;
using TeenPatti.Network.Packets;
using BranoVex.Core;

namespace TeenPatti.Player
{
    [Singleton]
    public class ManagerPlayerData : CommonManagerPlayerData, IManagerPlayerData
    {
        [Inject]
        public ManagerPlayerData(IServiceImage serviceImage, IServiceAvatar serviceAvatar)
            : base(serviceImage, serviceAvatar)
        {
        }
        #region Packet-listeners

        [PacketListener]
        public void OnChangedAvatar(SM_CHANGED_AVATAR packet)
        {
            UpdateAvatar(packet.avatarId, packet.playerId);
        }
        #endregion

        public override IPlayerData Instantiate(IPlayerInfoPacketData playerInfo, IPlayerStatsPacketData playerStats, string facebookId)
        {
			IPlayerData data = new PlayerData ();
            data.PlayerInfo.UpdatePlayerInfo(playerInfo);
            data.PlayerStat.UpdatePlayerStats(playerStats);
            // Info and stats are copied into the new object first, then the base updates that same
            // object with the Facebook id before it is returned.
            UpdatePlayer(data, playerInfo, facebookId);
			return data;
        }
    }
}
