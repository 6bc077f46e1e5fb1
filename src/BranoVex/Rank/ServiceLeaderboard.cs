/*
 * Singleton leaderboard service, built by injection with the network connection and the global
 * event dispatcher, which it keeps in readonly fields. RequestLeaderboard and SendRequest each
 * take a group id and a rank id as bytes.
 */
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.EventDispatcher;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Rank.Event;
using BranoVex.Util;
using BranoVex.Player;
using TeenPatti.Network.Packets;

namespace BranoVex.Rank {
    [Singleton]
    public class ServiceLeaderboard : IServiceLeaderboard {

        private readonly Connection connection;
        private readonly GlobalEventDispatcher eventDispatcher;

        [Inject]
        public ServiceLeaderboard(Connection connection, GlobalEventDispatcher eventDispatcher) {
            this.connection = connection;
            this.eventDispatcher = eventDispatcher;
        }

        public void RequestLeaderboard(byte groupId, byte rankId) {
        }

        private void SendRequest(byte groupId, byte rankId) {
        }
    }
}
