// Stand-in for the game's server: players kept in memory for the life of the process.
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public class Player
    {
        public long Id;
        public string Name;
        public int AvatarId = 1;
        public long Chips = 10000;
        public int Gold = 10;
        public long Exp;
        public bool Vip;
        public long RegistrationDate;
        public int GamesPlayed, PotsWon, CountPacked, CountAllIn;
        public long BiggestPotWon;
        /// <summary>The Facebook user id of a Facebook player, "" for a guest.</summary>
        public string FacebookId = "";
        /// <summary>The best hand this player has won with, null before the first win.</summary>
        public Hand BiggestHand;
        /// <summary>Avatars bought beyond the free ones.</summary>
        public readonly HashSet<int> BoughtAvatars = new HashSet<int>();
        public GameServer.Handlers.Rewards Rewards = new GameServer.Handlers.Rewards();
    }

    public class PlayerStore
    {
        private readonly Dictionary<string, Player> byLogin = new Dictionary<string, Player>();
        private long nextId = 1001;

        /// <summary>The player with this id, null when none has logged in with it.</summary>
        public Player Find(long id)
        {
            lock (byLogin)
            {
                return byLogin.Values.FirstOrDefault(p => p.Id == id);
            }
        }

        /// <summary>The player logging in with this key (a device id or a Facebook token), created on first use with this name
        /// (null: "Guest id").</summary>
        public Player FindOrCreate(string loginKey, long now, string name = null)
        {
            lock (byLogin)
            {
                Player player;
                if (!byLogin.TryGetValue(loginKey, out player))
                {
                    player = new Player { Id = nextId++, RegistrationDate = now };
                    player.Name = name ?? "Guest " + player.Id;
                    byLogin[loginKey] = player;
                }
                return player;
            }
        }

        /// <summary>Adds a player made elsewhere (a known player of the settings) under this login key.</summary>
        public void Add(string loginKey, Player player)
        {
            lock (byLogin)
            {
                byLogin[loginKey] = player;
            }
        }

        public Player[] All()
        {
            lock (byLogin)
            {
                return new List<Player>(byLogin.Values).ToArray();
            }
        }
    }
}
