/*
 * Builds the attribute map attached to a purchase for analytics. It starts from the active game's
 * round summary and adds the game type, plus the pot limit when the player is at a table.
 */
using System.Collections.Generic;
using CmnTools.Suice;
using TeenPatti.GameTable;

namespace TeenPatti.Scripts.Store
{
    [Singleton]
    public class ServicePurchaseAnalytics : IServicePurchaseAnalytics
    {
        private readonly IServiceGameTable serviceGameTable;
        private readonly IServiceGame serviceGame;

        [Inject]
        public ServicePurchaseAnalytics(IServiceGameTable serviceGameTable,
            IServiceGame serviceGame)
        {
            this.serviceGameTable = serviceGameTable;
            this.serviceGame = serviceGame;
        }

        public Dictionary<string, string> GetPurchaseAnalytics()
        {
            var dic = serviceGameTable.ActiveGameStats.GetRoundSummaryAttributes();

            // A TableId of 0 means no table, so the game type is recorded as NONE and no pot limit
            // key is added.
            if (0 == serviceGameTable.TableId)
            {
                // Dictionary.Add throws if the round summary already holds this key.
                dic.Add("Purchase:GameType", "NONE");
            }
            else
            {
                dic.Add("Purchase:GameType", serviceGame.ActiveGameType.ToString());
                dic.Add("Purchase:GamePotLimit", serviceGameTable.GameConfig.PotLimit.ToString());
            }

            return dic;
        }
    }
}
