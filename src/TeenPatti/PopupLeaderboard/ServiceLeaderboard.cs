/*
 * Keeps leaderboard data for the popup's scroll list. Initialize requests every type from the
 * server. Each response is cached with the player's own rank first and stamped with the current
 * time. Friend-list packets rebuild three friends-only rankings that include the player.
 * LoadLeaderboard serves a global list from the cache if it is under 15 minutes old, otherwise it
 * requests the list again, and it serves friends lists from memory. A response is pushed to the
 * list only while the popup is open, friends-only is off, and the response matches the selected
 * type.
 */
namespace TeenPatti.PopupLeaderboard
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using CmnTools.Suice;
	using Leaderboard;
	using BranoVex.Friend.Event;
	using BranoVex.EventDispatcher;
	using BranoVex.Interface;
	using BranoVex.Network;
	using BranoVex.Network.Packets;
	using BranoVex.Player;
	using TeenPatti.Network.Packets;
	using SM_RESPONSE_LEADERBOARD = TeenPatti.Network.Packets.SM_RESPONSE_LEADERBOARD;

	[Singleton]
	public sealed class ServiceLeaderboard : IServiceLeaderboard, InitializeDependency
	{
		private readonly IConnection connection;
		private readonly IGuiService guiService;
		private readonly IPlayerService servicePlayer;
		private readonly PopupLeaderboard.Interface.IControllerSubviewInfinityLeaderboard controllerLeaderboard;

		/// <summary>
		/// Indexed by (int) type. Slots start at DateTime.MinValue, so a type never received always
		/// counts as stale.
		/// </summary>
		private readonly DateTime[] lastUpdated = new DateTime[Enum.GetValues(typeof(LeaderboardType)).Length];
		private readonly Dictionary<LeaderboardType, LeaderboardRank[]> cachedMap = new Dictionary<LeaderboardType, LeaderboardRank[]>();

		private LeaderboardType? selectedType;
		private bool selectedFriendsOnly;

		private readonly List<LeaderboardRank> handsWonFriends = new List<LeaderboardRank>();
		private readonly List<LeaderboardRank> mostChipsFriends = new List<LeaderboardRank>();
		private readonly List<LeaderboardRank> biggestPotFriends = new List<LeaderboardRank>();

		[Inject]
		public ServiceLeaderboard(IConnection connection, PopupLeaderboard.Interface.IControllerSubviewInfinityLeaderboard controllerLeaderboard, IGuiService guiService, IPlayerService servicePlayer)
		{
			this.guiService = guiService;
			this.connection = connection;
			this.servicePlayer = servicePlayer;
			this.controllerLeaderboard = controllerLeaderboard;
		}

		public void Initialize()
		{
			foreach (LeaderboardType type in Enum.GetValues(typeof(LeaderboardType)).Cast<LeaderboardType>())
			{
				RequestLeaderboard(type);
			}
		}

		private void RequestLeaderboard(LeaderboardType type)
		{
			// end = 100 bounds how many entries the request asks for.
			this.connection.SendPacket(new CM_REQUEST_LEADERBOARD
			{
				leaderBoardType = type,
				end = 100
			});
		}

		public void LoadLeaderboard(LeaderboardType type, bool isFriendsOnly = false)
		{
			int index = (int) type;
			this.selectedType = type;
			this.selectedFriendsOnly = isFriendsOnly;

			if (!isFriendsOnly)
			{
				// Example: updated at 10:00, at 10:10 the limit 10:15 is not earlier, so the cache
				// is used; at 10:16 a request is sent. Nothing loads until OnReceivedLeaderboard
				// runs.
				if (this.lastUpdated[index].AddMinutes(15d) < DateTime.Now)
				{
					RequestLeaderboard(type);
				}
				else
				{
					// Safe to index because cachedMap and lastUpdated are written together, so a
					// fresh timestamp implies an entry exists.
					this.controllerLeaderboard.Load(type, cachedMap[type]);
				}
			}
			else
			{
				// These lists stay empty until the first SM_FRIEND_INFO packet arrives.
				switch (type)
				{
					case LeaderboardType.BIGGEST_POT_WON:
						this.controllerLeaderboard.Load(type, this.biggestPotFriends.ToArray());
						break;
					
					case LeaderboardType.POTS_WON:
						this.controllerLeaderboard.Load(type, this.handsWonFriends.ToArray());
						break;
					
					case LeaderboardType.TOTAL_POINTS:
						this.controllerLeaderboard.Load(type, this.mostChipsFriends.ToArray());
						break;
				}
			}
		}

		/// <summary>
		/// Builds one friends ranking: friends plus the player's own data, sorted by value from
		/// high to low and ranked from 1. The player's row is inserted at the front and also added
		/// at its ranked position, so it appears twice. Example: friend A has 50, friend B has 20,
		/// and the player has 30; the list becomes [self #2, A #1, self #2, B #3].
		/// </summary>
		private void SortFriends(List<FriendData> friends, List<LeaderboardRank> list, LeaderboardType type, Func<FriendData, long> select)
		{
			list.Clear();

			List<LeaderBoardPlayer> players = new List<LeaderBoardPlayer>();

			for (int i = 0; i < friends.Count; i++)
			{
				FriendData friend = friends[i];

				players.Add(new LeaderBoardPlayer
				{
					playerName = friend.friendUserName,
					facebookId = friend.friendFacebookId,
					value = select(friend),
					playerId = friend.friendId,
					level = friend.friendLevel,
				});
			}

			LeaderBoardPlayer myPlayer = servicePlayer.GetLeaderboardData(type);
			players.Add(myPlayer);

			// The comparison is reversed to sort from high to low; List.Sort is unstable, so
			// players with equal values may come out in any order.
			players.Sort((playerA, playerB) => playerB.value.CompareTo(playerA.value));

			for (int i = 0; i < players.Count; i++)
			{
				LeaderboardRank rank = new LeaderboardRank(i + 1, players[i]);

				if (players[i].playerId == myPlayer.playerId)
				{
					list.Insert(0, rank);
				}

				list.Add(rank);
			}
		}

		/// <summary>
		/// Each friend-list packet replaces all three friends rankings, using the matching stat for
		/// each.
		/// </summary>
		[PacketListener]
		private void OnReceivedFriendList(SM_FRIEND_INFO packet)
		{
			List<FriendData> friends = packet.friendsList.ToList();

			SortFriends(friends, this.biggestPotFriends, LeaderboardType.BIGGEST_POT_WON, c => c.friendDataStats.biggestPot);
			SortFriends(friends, this.handsWonFriends, LeaderboardType.POTS_WON, c => c.friendDataStats.potsWon);
			SortFriends(friends, this.mostChipsFriends, LeaderboardType.TOTAL_POINTS, c => c.friendDataStats.totalPoints);
		}

		[EventListener]
		private void OnFriendRemoved(EventReceivedRemoveFriendPacket evt)
		{
			// Only the removed friend's rows are dropped; the other rows keep their old rank
			// numbers until the next friend-list packet.
			this.biggestPotFriends.RemoveAll(s => s.Player.playerId == evt.FriendId);
			this.handsWonFriends.RemoveAll(s => s.Player.playerId == evt.FriendId);
			this.mostChipsFriends.RemoveAll(s => s.Player.playerId == evt.FriendId);
		}

		/// <summary>
		/// Returns the player's entry only if exactly one row matches their id. Zero or several
		/// matches yield a -1 rank built from local data.
		/// </summary>
		private LeaderboardRank GetOwnRank(LeaderboardType type, LeaderboardRank[] rankedPlayers)
		{
			var playersByMe = rankedPlayers.Where(c => this.servicePlayer.IsMyUniqueId(c.Player.playerId));

			if (playersByMe.Count() == 1)
			{
				return playersByMe.First();
			}
			else
			{
				return new LeaderboardRank(-1, this.servicePlayer.GetLeaderboardData(type));
			}
		}

		/// <summary>
		/// Rank is array position + 1, so the order of the server array sets the ranks.
		/// </summary>
		private LeaderboardRank[] WrapPlayers(LeaderBoardPlayer[] rankedPlayers)
		{
			List<LeaderboardRank> players = new List<LeaderboardRank>();

			for (int i = 0; i < rankedPlayers.Length; i++)
			{
				players.Add(new LeaderboardRank(i + 1, rankedPlayers[i]));
			}

			return players.ToArray();
		}

		[PacketListener]
		public void OnReceivedLeaderboard(SM_RESPONSE_LEADERBOARD packet)
		{
			int typeIndex = (int)packet.leaderBoardType;
			var rankedPlayers = WrapPlayers(packet.leaderBoardPlayer);

			List<LeaderboardRank> cachedPlayers = new List<LeaderboardRank>();
			// The own row always comes first, so a cached array is one longer than the server
			// list: 100 players give 101 entries.
			cachedPlayers.Add(GetOwnRank(packet.leaderBoardType, rankedPlayers));
			cachedPlayers.AddRange(rankedPlayers);

			this.cachedMap[packet.leaderBoardType] = cachedPlayers.ToArray();
			this.lastUpdated[typeIndex] = DateTime.Now;

			// A null selectedType means nothing has been selected yet, and that counts as a match.
			if (this.guiService.IsPopupOpen<PopupLeaderboard.Interface.ControllerPopupLeaderboard>()
				&& !this.selectedFriendsOnly
				&& (!this.selectedType.HasValue || this.selectedType.Value == packet.leaderBoardType))
			{
				this.controllerLeaderboard.Load(packet.leaderBoardType, this.cachedMap[packet.leaderBoardType]);
			}
		}
	}
}
