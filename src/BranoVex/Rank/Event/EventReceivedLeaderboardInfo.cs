/*
 * Declares a dispatched event type with no fields of its own, so a listener learns only that the
 * event was raised.
 */
using BranoVex.Analytics;
using BranoVex.Config;
using BranoVex.EventDispatcher;
using BranoVex.GameState;
using BranoVex.InAppPurchase;
using BranoVex.Interface;
using BranoVex.Network;
using BranoVex.Player;
using BranoVex.Util.TaskManager;
using CmnTools.Suice;
using TeenPatti.Network.Packets;
using Toolbox.Util;

namespace BranoVex.Rank.Event {
    public class EventReceivedLeaderboardInfo : DispatchedEvent{

    }
}
