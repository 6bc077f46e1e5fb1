/*
 * Fills one pooled leaderboard row. SetupInterface looks up the row's sprites and labels from its
 * view. UpdateType stores the leaderboard type that LoadData later reads, so it should be called
 * first for the icon choice to match the current list. LoadData picks an alternating background,
 * tints the text, chooses the statistic icon, and writes the player's level, value, name and rank.
 */
using BranoVex.Interface;
using Teenpatti.Interface.Views;
using BranoVex.Interface.Element;
using UnityEngine;

namespace TeenPatti.PopupLeaderboard.Interface
{
    public class ControllerItemLeaderboard : GuiPoolItemController, IControllerItemLeaderboard
    {
        private IElementSprite spriteBackground;
        private IElementSprite spriteStatistic;
        private IElementLabel labelRank;
        private IElementLabel labelPlayerName;
        private IElementLabel labelLevel;
        private IElementLabel labelStatistic;

        /// <summary>
        /// Holds the last type passed to UpdateType and stays at the enum's default value until
        /// UpdateType runs.
        /// </summary>
        private Leaderboard.LeaderboardType type;

        public ControllerItemLeaderboard(IGuiService guiService, IGuiView guiView)
            : base(guiService, guiView)
        {
        }

        protected override void SetupInterface()
        {
            spriteBackground = View.GetElement<IElementSprite>(ElementsItemLeaderboard.Background);
            spriteStatistic = View.GetElement<IElementSprite>(ElementsItemLeaderboard.SpriteStat);
            labelPlayerName = View.GetElement<IElementLabel>(ElementsItemLeaderboard.LabelPlayerName);
            labelRank = View.GetElement<IElementLabel>(ElementsItemLeaderboard.LabelRank);
            labelStatistic = View.GetElement<IElementLabel>(ElementsItemLeaderboard.LabelStat);
            labelLevel = View.GetElement<IElementLabel>(ElementsItemLeaderboard.LabelLevel);

        }

        public void UpdateType(Leaderboard.LeaderboardType type)
        {
            this.type = type;
            // Only the two pot types change the icon sprite; any other type keeps whatever sprite
            // the view or an earlier call set.
            switch (type)
            {
                case Leaderboard.LeaderboardType.BIGGEST_POT_WON:
                case Leaderboard.LeaderboardType.POTS_WON:
                    spriteStatistic.SetSpriteName("icon_chip");
                    break;
            }
        }

        public void LoadData(LeaderboardRank data, int index)
        {
            // Index 0 gets its own bar. After that, even indexes use bar_list-2 and odd ones use
            // bar_list_1, so 1 gives bar_list_1, 2 gives bar_list-2 and 3 gives bar_list_1.
            if (index == 0)
            {
                spriteBackground.SetSpriteName("bar_list");
            }
            else if (index % 2 == 0)
            {
                spriteBackground.SetSpriteName("bar_list-2");
            }
            else
            {
                spriteBackground.SetSpriteName("bar_list_1");
            }

            // For TOTAL_POINTS, only indexes 1 to 3 show a badge; index 0 and indexes 4 and up
            // hide the icon.
            if (type == Leaderboard.LeaderboardType.TOTAL_POINTS)
            {
                switch (index)
                {
                    case 1:
                        spriteStatistic.SetSpriteName("icon_badge");
                        spriteStatistic.SetActive(true);
                        break;
                    case 2:
                        spriteStatistic.SetSpriteName("icon_badge_2");
                        spriteStatistic.SetActive(true);
                        break;
                    case 3:
                        spriteStatistic.SetSpriteName("icon_badge_3");
                        spriteStatistic.SetActive(true);
                        break;
                    default:
                        spriteStatistic.SetActive(false);
                        break;
                }
            }
            else
            {
                // This re-shows an icon that an earlier TOTAL_POINTS load on this pooled row may
                // have hidden.
                spriteStatistic.SetActive(true);
            }

            Color color = (index == 0) ? Color.white : Color.grey;

            labelRank.SetColorPlain(color);
            labelLevel.SetColorPlain(color);
            labelStatistic.SetColorPlain(color);
            labelPlayerName.SetColorPlain(color);
            
            labelLevel.SetText(data.Player.level);
            labelStatistic.SetText(data.Player.value);
            labelPlayerName.SetText(data.Player.playerName);
            // A rank of -1 is shown as #100+, and any other rank is printed as it is, so 7 becomes
            // #7.
            labelRank.SetText(string.Format("#{0}", data.Rank == -1 ? "100+" : data.Rank.ToString()));
        }
    }
}
