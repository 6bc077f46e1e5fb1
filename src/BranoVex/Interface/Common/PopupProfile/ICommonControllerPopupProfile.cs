/*
 * Defines the profile popup controller and the data it takes. Info, stats, profile type and image
 * each arrive through a separate update call, so callers can refresh one part without the others.
 * TypeProfile names the place the popup is shown for, such as the game table, leaderboard, lobby
 * or invite friend.
 */
using System;

using UnityEngine;

using BranoVex.Interface.Element;
using BranoVex.Interface.Views;
using CmnTools.Suice;


namespace BranoVex.Interface.Common.PopupProfile {

    public enum TypeProfile {
        GAMETABLE_MY_PLAYER,
        GAMETABLE_OPPONENT_PLAYER,
        LEADERBOARD_PLAYER,
        LOBBY_MY_PLAYER,
        INVITE_FRIEND,
    }

    public interface ICommonControllerPopupProfile {
        void UpdateProfileStats (IProfileStatsData statsData);
        void UpdateProfileInfo (IProfileInfoData infoData);
        void UpdateProfileType (TypeProfile profileType);
        void UpdateProfileImage (Texture image);
    }

    public interface IProfileInfoData {
        int Level { get; }
        long Gold { get; }
        bool IsVIP { get; }
        long Chips { get; }
        long UniqueId { get; }
        string Status { get; }
        float Progress { get; }
	    string PlayerName { get; }
    }

    /// <summary>
    /// Hands won and hands played are kept as separate counts, so both can be shown side by side.
    /// </summary>
    public interface IProfileStatsData {
        long HandsWon { get; }
        long HandsPlayed { get; }
        long LargestPotWon { get; }
        long HighestChipLevel { get; }
    }
}
