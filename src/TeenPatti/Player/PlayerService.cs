/*
 * Keeps the local player's state in step with server packets and answers queries about it.
 * MyPlayerData is created only by the SM_PLAYER_INFO handler, and until then anything that reads
 * it throws. Level lookups need the SM_LEVEL_TEMPLATES packet first. Other handlers update
 * containers inside the player data in place, and experience changes are turned into
 * gained-experience and level-up events on the global dispatcher.
 */
using System;
using System.Linq;
using CmnTools.Suice;
using BranoVex.EventDispatcher;
using BranoVex.GameState.Event;
using BranoVex.Network.Packets;
using BranoVex.Player;
using BranoVex.SocialPlatforms.Facebook;
using TeenPatti.Lobby.Interface;
using TeenPatti.Network.Packets;
using TeenPatti.Player.Events;
using UnityEngine;
using BranoVex.Localization;

namespace TeenPatti.Player
{
    public class PlayerService : IPlayerService
    {
        [Inject]
        public PlayerService(GlobalEventDispatcher ged,
            IManagerPlayerData managerPlayer, IControllerSubViewLobbyBottomHud subViewBottomHud, IServiceFacebook serviceFacebook)
        {
            this.ged = ged;
            this.managerPlayer = managerPlayer;
            this.subViewBottomHud = subViewBottomHud;
            this.serviceFacebook = serviceFacebook;
        }

        /// <summary>
        /// The getter throws until OnMyPlayerInfoPacket has run. Every handler and query below
        /// reads through it, so they all depend on that packet arriving first.
        /// </summary>
        public IPlayerData MyPlayerData
        {
            get
            {
                if (myPlayerData == null) { throw new Exception("MY PLAYER INFO HAS NOT BEEN SENT YET!"); }
                return myPlayerData;
            }
            private set { myPlayerData = value; }
        }

	    public int MyPlayerSeatIndex { get; private set; }

        [PacketListener]
        public void OnMyChipsUpdatedPacket(SM_CHIPS_UPDATED packet)
        {
            MyPlayerData.PlayerInfo.Chips.Data = packet.chips;
        }

        [PacketListener]
        public void OnMyGoldUpdatedPacket(SM_GOLD_UPDATED packet)
        {
            MyPlayerData.PlayerInfo.Gold.Data = packet.gold;
        }
        
        [PacketListener]
        private void EventOnJoinTable(SM_TABLE_INFO evt)
        {
            // Single throws if no seat, or more than one seat, holds this player's unique id.
            TableSeatPacketData playerData = evt.seats.Single(
                        s => IsMyUniqueId(s.playerInfo.UniqueId));

            MyPlayerSeatIndex = playerData.seatIndex;
        }
        
        [PacketListener]
        public void OnMyExpUpdatedPacket(SM_EXP_UPDATED packet)
        {
            long previousExp = MyPlayerData.PlayerInfo.Exp.Data;
            // The old level is taken before Exp is overwritten, because GetMyLevel reads the
            // stored Exp.
            int previousLevel = GetMyLevel().Level;
            
            MyPlayerData.PlayerInfo.Exp.Data = packet.exp;
            
            long newExp = MyPlayerData.PlayerInfo.Exp.Data;
            int newLevel = GetMyLevel().Level;
            
            // A previous value of 0 suppresses both events. Example: with templates at 0, 100 and
            // 300, going from 90 to 120 broadcasts a gain of 30, and because the current template
            // moves from 0 to 100, it also broadcasts a level-up.
            if (newExp > previousExp && previousExp > 0)
            {
                ged.BroadcastEvent(new EventGainedExp() { GainedExp = newExp - previousExp });
                
                if (newLevel > previousLevel)
                {
                    ged.BroadcastEvent(new EventLeveledUp() { LevelInfo = GetMyLevel() });
                }
            }
        }
        
        [PacketListener]
        public void OnMyStatsUpdatePacket(SM_STATS_UPDATED packet)
        {
            MyPlayerData.PlayerStat.UpdatePlayerStats(packet.stats);
        }
        
        [PacketListener]
        public void OnMyPlayerInfoPacket(SM_PLAYER_INFO packet)
        {
            Debug.Log("Player id: " + packet.info.uniqueId);
            
            string facebookId = serviceFacebook.IsLoggedIn
                ? serviceFacebook.UserInfo.Id
                : string.Empty;
            
            // The facebookId is the empty string when not logged in, which is what IsFBConnected
            // tests for later.
            MyPlayerData = managerPlayer.Instantiate(packet.info, packet.stats, facebookId);
            
            // Gold is set after the player data is created and before the HUD setup and the
            // broadcast, so both see the packet's gold.
            MyPlayerData.PlayerInfo.Gold.Data = packet.gold;
            subViewBottomHud.SetupPlayerCurrency(MyPlayerData.PlayerInfo);

            ged.BroadcastEvent(new EventPlayerInfo(MyPlayerData));
        }
        
        [PacketListener]
        public void OnVipBadgeAdded(SM_VIP_BADGE packet)
        {
            MyPlayerData.PlayerInfo.IsVip.Data = true;
        }
        
        [PacketListener]
        private void OnGameStateUpdated(SM_GAME_STATE_UPDATE packet)
        {
            ged.BroadcastEvent(new EventReceivedGameStateUpdatedPacket(packet.gameState));
        }

        public bool IsMyUniqueId(long uniqueId)
        {
            return MyPlayerData.PlayerInfo.UniqueId == uniqueId;
        }

        public void AddPremiumCurrency(int currency)
        {
            // This adds the amount to the stored container value, and negative amounts subtract.
            MyPlayerData.PlayerInfo.Gold.Data += currency;
        }

        public void AddChips(int amount)
        {
            MyPlayerData.PlayerInfo.Chips.Data += amount;
        }

        public long GetPlayerChips()
        {
            return MyPlayerData.PlayerInfo.Chips.Data;
        }

        public int GetGamesPlayed()
        {
            return MyPlayerData.PlayerStat.GamesPlayed.Data;
        }

        public int GetGamesWon()
        {
            return MyPlayerData.PlayerStat.PotsWin.Data;
        }

        public bool IsFBConnected()
        {
            return MyPlayerData.PlayerInfo.FacebookId != string.Empty;
        }

        public IPlayerLevel GetMyLevel()
        {
            return GetLevel(MyPlayerData.PlayerInfo.Exp.Data);
        }

        /// <summary>
        /// Takes the last template before the first one whose Exp is above the experience. With
        /// templates at 0, 100, 300 and 600, experience 150 picks 100 and 300, while 700 matches
        /// none and falls back to the last two (300 and 600). It needs at least two templates, and
        /// experience below the first template's Exp makes i - 1 equal -1, so the array access
        /// throws.
        /// </summary>
        public IPlayerLevel GetLevel(long experience)
        {
            CheckLevelTemplates();
            
            LevelTemplatePacketData currentLevelData = levelTemplates[levelTemplates.Length - 2];
            LevelTemplatePacketData nextLevelData = levelTemplates[levelTemplates.Length - 1];
            
            for (int i = 0; i < levelTemplates.Length; i++)
            {
                if (levelTemplates[i].Exp > experience)
                {
                    currentLevelData = levelTemplates[i - 1];
                    nextLevelData = levelTemplates[i];
                    break;
                }
            }


            return new PlayerLevel(currentLevelData, nextLevelData, experience);
        }

        public LeaderBoardPlayer GetLeaderboardData(Leaderboard.LeaderboardType type)
        {
            // An unsupported type throws when getValue() runs inside the initializer below.
            // TOTAL_POINTS reports BiggestChipsLevel.
            Func<long> getValue = () =>
            {
                switch (type)
                {
                    case Leaderboard.LeaderboardType.BIGGEST_POT_WON:
                        return MyPlayerData.PlayerStat.BiggestPotWin.Data;
                    case Leaderboard.LeaderboardType.POTS_WON:
                        return MyPlayerData.PlayerStat.PotsWin.Data;
                    case Leaderboard.LeaderboardType.TOTAL_POINTS:
                        return MyPlayerData.PlayerStat.BiggestChipsLevel.Data;
                    default:
                        throw new Exception("Leaderboard type not supported: " + type);
                }
            };
            
            return new LeaderBoardPlayer()
            {
                playerName = MyPlayerData.PlayerInfo.DisplayName.Data,
                facebookId = MyPlayerData.PlayerInfo.FacebookId,
                value = getValue(),
                playerId = MyPlayerData.PlayerInfo.UniqueId,
                level = GetMyLevel().Level
            };
        }
        
        private void CheckLevelTemplates()
        {
            if (levelTemplates == null) { throw new LevelTemplatesNotSetException();}
        }

        /// <summary>
        /// The arrays are replaced whole, and GetLevel assumes they are sorted by ascending Exp.
        /// </summary>
        [PacketListener] 
        public void OnLevelTemplatesPacket(SM_LEVEL_TEMPLATES packet)
        {
            maxLevel = packet.MaxLevel;
            levelTemplates = packet.Levels;
        }
        
        /// <summary>
        /// Thrown by CheckLevelTemplates when a level is requested before any templates packet has
        /// arrived.
        /// </summary>
        class LevelTemplatesNotSetException : Exception { }

        private readonly IManagerPlayerData managerPlayer;
        private readonly IControllerSubViewLobbyBottomHud subViewBottomHud;
        private readonly GlobalEventDispatcher ged;
        private readonly IServiceFacebook serviceFacebook;
        private IPlayerData myPlayerData;
        private int maxLevel;
        private LevelTemplatePacketData[] levelTemplates;
    }
}
