// Stand-in for the game's server: the fixed templates and settings every player gets at login.
using TeenPatti.Game;
using TeenPatti.Gift;
using TeenPatti.Network.Packets;
using TeenPatti.Player;
using TeenPatti.Store;

namespace GameServer
{
    public static class Catalog
    {
        private static readonly string[] LevelNames =
            { "Beginner", "Novice", "Player", "Regular", "Skilled", "Expert", "Master", "Champion", "Legend", "King" };

        /// <summary>Sorted by Exp, the first at 0 (the client requires both).</summary>
        public static SM_LEVEL_TEMPLATES Levels()
        {
            var levels = new LevelTemplatePacketData[LevelNames.Length];
            for (var i = 0; i < levels.Length; i++)
            {
                levels[i] = new LevelTemplatePacketData { Level = i + 1, Exp = 500L * i * i, Name = LevelNames[i], ChipsBonus = 1000 * i };
            }
            return new SM_LEVEL_TEMPLATES { MaxLevel = levels.Length, Levels = levels };
        }

        public static SM_CONFIG Config()
        {
            return new SM_CONFIG
            {
                nonLimitTables = true, fairDealTables = true, muflisGameTypeTables = true, bestOfFourGameTypeTables = true,
                imagineOneGameTypeTables = true, royalGameTypeTables = true, royalPrivateTables = true, nonLimitPrivateTables = true,
                sweepstakesTileText = "", privateTablesEnabled = true, sng = true, displayFreeChipsLobbyTile = true,
                invitationToLimitedTableEnabled = true, invitationToNonLimitedTableEnabled = true
            };
        }

        public static SM_GIFT_TEMPLATES Gifts()
        {
            return new SM_GIFT_TEMPLATES
            {
                gifts = new[]
                {
                    Gift(1, "Tea", 50, GiftCategory.DRINK), Gift(2, "Samosa", 100, GiftCategory.FOOD),
                    Gift(3, "Cake", 500, GiftCategory.FOOD), Gift(4, "Rose", 1000, GiftCategory.MISC),
                    Gift(5, "Champagne", 5, GiftCategory.DRINK, CostType.GOLD), Gift(6, "Car", 2000, GiftCategory.MISC, level: 3)
                }
            };
        }

        /// <summary>The gold-priced gifts are the featured ones.</summary>
        private static GiftTemplatePacketData Gift(int id, string name, int cost, GiftCategory category, CostType costType = CostType.CHIPS, int level = 1)
        {
            return new GiftTemplatePacketData
            {
                Id = id, Name = name, RequiredLevel = level, Cost = cost, CostType = costType, GiftCategory = category,
                Featured = costType == CostType.GOLD, DisplayOrder = (short) id, Version = 1
            };
        }

        public static SM_DEALER_TEMPLATES Dealers()
        {
            return new SM_DEALER_TEMPLATES
            {
                dealers = new[]
                {
                    new DealerTemplatePacketData { Id = 1, Name = "Priya", Cost = 0, CostType = CostType.CHIPS, DisplayOrder = 1, Version = 1 },
                    new DealerTemplatePacketData { Id = 2, Name = "Rahul", Cost = 5, CostType = CostType.GOLD, DisplayOrder = 2, Version = 1 }
                }
            };
        }

        /// <summary>The first four are free; the others are owned once the player has bought them.</summary>
        public static SM_AVATARS_CONFIG Avatars(Player player)
        {
            var avatars = new AvatarPacketData[6];
            for (var i = 0; i < avatars.Length; i++)
            {
                avatars[i] = new AvatarPacketData
                {
                    id = i + 1, gender = i % 2 == 0 ? Gender.MALE : Gender.FEMALE, nickName = "Avatar " + (i + 1),
                    requiredLevel = 1, cost = i < 4 ? 0 : 1000, costType = CostType.CHIPS, purchased = i < 4 || player.BoughtAvatars.Contains(i + 1),
                    displayOrder = (short) (i + 1), version = 1
                };
            }
            return new SM_AVATARS_CONFIG { avatars = avatars };
        }

        /// <summary>The client offers the templates whose pot limit the player's chips cover (a new player has 10,000).</summary>
        public static SM_PRIVATE_TABLES_TEMPLATES PrivateTables()
        {
            return new SM_PRIVATE_TABLES_TEMPLATES
            {
                tables = new[]
                {
                    new PrivateTablePacketData { Id = 1, Boot = 5, MinBet = 5, MaxBet = 640, PotLimit = 5000, BlindRounds = 3 },
                    new PrivateTablePacketData { Id = 2, Boot = 10, MinBet = 10, MaxBet = 1280, PotLimit = 10000, BlindRounds = 4 },
                    new PrivateTablePacketData { Id = 3, Boot = 100, MinBet = 100, MaxBet = 12800, PotLimit = 100000, BlindRounds = 4 },
                    new PrivateTablePacketData { Id = 4, Boot = 1000, MinBet = 1000, MaxBet = 128000, PotLimit = 1000000, BlindRounds = 4 }
                }
            };
        }

        /// <summary>Chips tournaments for 2, 3 and 5 players (none for 4); the rewards are percentages of buy-in times players.</summary>
        public static SM_SNG_TEMPLATES Sng()
        {
            return new SM_SNG_TEMPLATES
            {
                templates = new[]
                {
                    Sng(1, 2, false, 500, new byte[] { 100 }), Sng(2, 2, true, 1000, new byte[] { 100 }),
                    Sng(3, 3, true, 1000, new byte[] { 70, 30 }), Sng(4, 5, true, 1000, new byte[] { 60, 30, 10 }),
                    Sng(5, 5, false, 20000, new byte[] { 50, 30, 20 })
                }
            };
        }

        private static SngTemplatePD Sng(int id, byte players, bool limited, long buyIn, byte[] rewards)
        {
            return new SngTemplatePD
            {
                id = id, gameType = TeenPattiGameType.TEENPATTI, limitedTable = limited, buyInType = CostType.CHIPS,
                buyInValue = buyIn, fee = (int) buyIn / 10, playerCnt = players, winnerRewards = rewards
            };
        }
    }
}
