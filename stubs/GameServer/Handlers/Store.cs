// Stand-in for the game's server: the store and rewards (notes/network.md §3.2). The packs and sales at login, Google
// receipts checked (signature, a pack it offers, paid, order not used before) and credited, Boku payment pages on
// 127.0.0.1, chips bonus codes, the daily login reward, and the out-of-chips packets at a table.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using BranoVex.Purchase;
using BranoVex.Sales;
using TeenPatti.Network.Packets;
using TeenPatti.Store;

namespace GameServer.Handlers
{
    public class StoreSettings
    {
        /// <summary>The app's Google Play key: a receipt's signature is SHA-256 (hex) of the key and the receipt.</summary>
        public string GooglePlayKey = "";
        /// <summary>The market every pack is sold through (BOKUPAY for the clients that pay by Boku).</summary>
        public MarketType Market = MarketType.GOOGLE_APP_STORE;
        public PackSetting[] Packs =
        {
            new PackSetting { Id = "chips_5k", Name = "Starter", Count = 5000, Price = 0.99f, Order = 1 },
            new PackSetting { Id = "chips_25k", Name = "Value", Count = 25000, Price = 3.99f, Order = 2 },
            new PackSetting { Id = "chips_100k", Name = "Big", Count = 100000, Price = 9.99f, Order = 3, BestSeller = true },
            new PackSetting { Id = "chips_500k", Name = "Royal", Count = 500000, Price = 39.99f, Order = 4, Vip = true },
            new PackSetting { Id = "gold_10", Name = "Pouch", Type = ProductType.PREMIUM_CURRENCY, Count = 10, Price = 0.99f, Order = 1 },
            new PackSetting { Id = "gold_60", Name = "Chest", Type = ProductType.PREMIUM_CURRENCY, Count = 60, Price = 4.99f, Order = 2, BestSeller = true },
            new PackSetting { Id = "gold_150", Name = "Vault", Type = ProductType.PREMIUM_CURRENCY, Count = 150, Price = 9.99f, Order = 3, Vip = true }
        };
        public SalePacketData[] Sales = new SalePacketData[0];
        /// <summary>Chips each code gives, once a player.</summary>
        public Dictionary<string, long> BonusCodes = new Dictionary<string, long>();
        /// <summary>Chips for the first login of each consecutive day (day 1 first; later days get the last); none: no reward.</summary>
        public int[] DailyBonus = new int[0];

        public static StoreSettings Read(JsonElement root)
        {
            JsonElement store;
            var options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };
            return root.TryGetProperty("Store", out store) ? JsonSerializer.Deserialize<StoreSettings>(store.GetRawText(), options) : new StoreSettings();
        }
    }

    public class PackSetting
    {
        public string Id, Name;
        public ProductType Type = ProductType.CHIPS;
        public int Count;
        public float Price;
        public byte Order;
        public bool Vip, BestSeller;
    }

    /// <summary>A player's rewards: the login streak, the codes used, whether the last round was missed for want of chips.</summary>
    public class Rewards
    {
        public DateTime LastLoginDay;
        public int LoginDays;
        public readonly HashSet<string> UsedCodes = new HashSet<string>();
        public bool SatOut;
    }

    public static class Store
    {
        /// <summary>The orders credited, per server.</summary>
        private static readonly ConditionalWeakTable<Server, HashSet<string>> Orders = new ConditionalWeakTable<Server, HashSet<string>>();

        public static SM_PURCHASES_CONFIGURATION Purchases(StoreSettings settings)
        {
            return new SM_PURCHASES_CONFIGURATION
            {
                purchaseConfiguration = settings.Packs.Select(p => new PurchaseConfigPacketData
                {
                    productId = p.Id, count = p.Count, productType = p.Type, name = p.Name, addsVipBadge = p.Vip, bestSeller = p.BestSeller,
                    displayOrder = p.Order, countMod = 1, priceToDisplay = "$" + p.Price.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture),
                    priceValue = p.Price, currency = "USD", marketType = settings.Market
                }).ToArray()
            };
        }

        public static SM_SALES_CONFIGURATION Sales(StoreSettings settings)
        {
            return new SM_SALES_CONFIGURATION { sales = settings.Sales };
        }

        /// <summary>Two seconds after the login burst (so its popup waits behind the sale popup the lobby forces open): the daily
        /// reward of a day's first login (a missed day starts the count again).</summary>
        public static void LoggedIn(Session session)
        {
            session.Server.After(2000, () => DailyReward(session));
        }

        private static void DailyReward(Session session)
        {
            var settings = session.Server.Settings.Store;
            var rewards = session.Player.Rewards;
            var today = DateTime.Now.Date;
            if (settings.DailyBonus.Length == 0 || rewards.LastLoginDay == today)
            {
                return;
            }
            rewards.LoginDays = rewards.LastLoginDay == today.AddDays(-1) ? rewards.LoginDays + 1 : 1;
            rewards.LastLoginDay = today;
            var bonus = settings.DailyBonus[Math.Min(rewards.LoginDays, settings.DailyBonus.Length) - 1];
            session.Player.Chips += bonus;
            session.Send(
                new SM_DAILY_REWARD
                {
                    config = new DailyRewardConfigPacketData
                    {
                        baseDailyBonus = settings.DailyBonus[0],
                        daysBonus = settings.DailyBonus.Select((chips, i) => new DayConfigPacketData { day = i + 1, bonus = chips }).ToArray()
                    },
                    consecutiveLoginDays = rewards.LoginDays, rewardChipsAmount = bonus
                },
                new SM_CHIPS_UPDATED { chips = session.Player.Chips });
            session.Server.Write(session.Player.Name + " gets the daily reward of day " + rewards.LoginDays + ": " + bonus);
        }

        /// <summary>Round start: a player who can't pay the boot sits the round out and is offered chips; the next time he is
        /// sent back to the lobby.</summary>
        public static void CannotPay(Table table, Seat[] seats)
        {
            foreach (var seat in seats)
            {
                if (!seat.Player.Rewards.SatOut)
                {
                    seat.Player.Rewards.SatOut = true;
                    seat.Session.Send(new SM_INSUFFICIENT_TABLE_BALANCE { requiredChips = table.Config.boot });
                    continue;
                }
                seat.Player.Rewards.SatOut = false;
                seat.Session.Send(new SM_NOT_ENOUGH_CHIPS_TO_CONTINUE_AT_TABLE());
                table.Leave(seat);
            }
        }

        internal static PackSetting Pack(Session session, string productId)
        {
            return Array.Find(session.Server.Settings.Store.Packs, p => p.Id == productId);
        }

        /// <summary>Credits a pack (with its sale's bonus) and sends the balance.</summary>
        internal static long Credit(Session session, PackSetting pack)
        {
            var sale = Array.Find(session.Server.Settings.Store.Sales, s => s.saleType == SaleType.PRODUCT_ID ? s.productId == pack.Id
                : s.saleType == (pack.Type == ProductType.CHIPS ? SaleType.ALL_CHIPS_PACKS : SaleType.ALL_PREMIUM_PACKS));
            var amount = (long) (pack.Count * (sale != null ? sale.bonusMod : 1));
            session.Player.Rewards.SatOut = false;
            Credit(session, pack.Type == ProductType.CHIPS ? CostType.CHIPS : CostType.GOLD, amount);
            return amount;
        }

        /// <summary>Adds chips or gold (a negative amount takes them) and sends the player the balance.</summary>
        internal static void Credit(Session session, CostType type, long amount)
        {
            var player = session.Player;
            if (type == CostType.GOLD)
            {
                player.Gold += (int) amount;
                session.Send(new SM_GOLD_UPDATED { gold = player.Gold });
            }
            else
            {
                player.Chips += amount;
                session.Send(new SM_CHIPS_UPDATED { chips = player.Chips });
            }
        }

        internal static string Validate(Session session, CM_GOOGLE_APP_PURCHASE packet, out PackSetting pack, out string orderId)
        {
            pack = null;
            orderId = "";
            try
            {
                using (var receipt = JsonDocument.Parse(packet.signedData))
                {
                    var root = receipt.RootElement;
                    orderId = root.GetProperty("orderId").GetString();
                    pack = Pack(session, root.GetProperty("productId").GetString());
                    if (root.GetProperty("purchaseState").GetInt32() != 0)
                    {
                        return "not paid";
                    }
                }
            }
            catch (Exception)
            {
                return "unreadable receipt";
            }
            var key = session.Server.Settings.Store.GooglePlayKey;
            if (packet.reciptData != Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(key + packet.signedData))))
            {
                return "bad signature";
            }
            if (pack == null || session.Server.Settings.Store.Market != MarketType.GOOGLE_APP_STORE)
            {
                return "not a pack on offer";
            }
            return Orders.GetOrCreateValue(session.Server).Add(orderId) ? null : "order already credited";
        }
    }

    public class GooglePurchaseHandler : PacketHandler<CM_GOOGLE_APP_PURCHASE>
    {
        protected override void Handle(Session session, CM_GOOGLE_APP_PURCHASE packet)
        {
            PackSetting pack;
            string orderId;
            var refused = Store.Validate(session, packet, out pack, out orderId);
            var response = new SM_PURCHASE_RESPONSE { productId = pack != null ? pack.Id : "", transactionId = orderId, success = refused == null };
            if (refused != null)
            {
                session.Send(response);
                session.Server.Write("purchase " + orderId + " refused: " + refused);
                return;
            }
            var amount = Store.Credit(session, pack);
            session.Send(response);
            session.Server.Write("purchase " + orderId + " of " + pack.Id + " credited: " + amount);
        }
    }

    /// <summary>The page is served by nobody: the payment web view stand-in only records it, so Boku never pays here.</summary>
    public class BokuPrepareHandler : PacketHandler<CM_BOKU_PREPARE_PURCHASE>
    {
        protected override void Handle(Session session, CM_BOKU_PREPARE_PURCHASE packet)
        {
            if (Store.Pack(session, packet.productId) == null)
            {
                session.Send(new SM_BOKU_PREPARE_FAILED { msg = "unknown product " + packet.productId });
                return;
            }
            session.Send(new SM_BOKU_BUY_URL
            {
                url = "http://127.0.0.1:" + session.Server.Port + "/boku/pay?product=" + packet.productId + "&player=" + session.Player.Id
            });
        }
    }

    public class BonusCodeHandler : PacketHandler<CM_USE_CHIPS_BONUS_CODE>
    {
        protected override void Handle(Session session, CM_USE_CHIPS_BONUS_CODE packet)
        {
            long chips;
            var code = packet.code.Trim().ToUpperInvariant();
            var ok = session.Server.Settings.Store.BonusCodes.TryGetValue(code, out chips) && session.Player.Rewards.UsedCodes.Add(code);
            if (ok)
            {
                Store.Credit(session, CostType.CHIPS, chips);
            }
            session.Send(new SM_CHIPS_BONUS_CODE_USE_RESULT { success = ok, chips = ok ? chips : 0 });
            session.Server.Write("bonus code " + code + (ok ? " gives " + chips : " refused"));
        }
    }
}
