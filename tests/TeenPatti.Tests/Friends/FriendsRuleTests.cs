/*
 * These tests check the rules beneath the friends screens, each in a fresh FriendsRun: how request
 * ages are formatted and ordered, how the badge is capped, how the friends search filters its
 * rows, and how the leaderboard is cached. Server settings are altered through the configure
 * callback before start, or the server's players are altered while the run is live.
 */
using System.Linq;
using GameServer.Handlers;
using UnityEngine;
using Xunit;
using static TeenPatti.Tests.Friends.FriendsRun;
using static TeenPatti.Tests.Table.TableRun;

namespace TeenPatti.Tests.Friends
{
    /// <summary>
    /// The rules the friends jobs rest on: the order and age of game requests, the friend search, the leaderboard cache
    /// and the friends-only ranking.
    /// </summary>
    public class FriendsRuleTests
    {
        [Fact]
        public void RequestsAreListedOldestFirstAgedInTheirLargestUnitAndTheBadgeStopsAtNinePlus()
        {
            // One invitation per friend, aged in minutes, for ten invites in all.
            var minutesAgo = new[] { 10, 0.5f, 3000, 90, 45, 2, 700, 15, 1500, 5 };
            // KnownPlayers is replaced outright, so the default friends are absent; each new
            // friend is online at a table and has its own Facebook id.
            using (var run = FriendsRun.Start(s => s.KnownPlayers = minutesAgo.Select((m, i) => new KnownPlayerSetting
            {
                Name = "Friend " + i, FacebookId = "20000" + i, Online = true, Table = "open", InvitedMinutesAgo = m
            }).ToArray()))
            {
                // Ten pending requests exceed nine, so the badge shows "9+".
                Assert.Equal("9+", Label("LabelGameInviteCount"));
                run.Click("ButtonGameRequest");
                var ages = Column("ViewPopupGameRequests/Content", "ElementTime");
                // Each age is truncated to its largest whole unit: 3000 minutes becomes 2 days,
                // 1500 becomes 1 day, 700 becomes 11 hrs (11.67) and 90 becomes 1 hr.
                Assert.Equal(new[] { "2 days ago", "1 days ago", "11 hrs ago", "1 hrs ago", "45 mins ago", "15 mins ago", "10 mins ago",
                    "5 mins ago", "2 mins ago" }, ages.Take(9));
                // Half a minute is 30 seconds plus the time the run has taken, so the pattern
                // allows 30 to 39.
                Assert.Matches("^3[0-9] secs ago$", ages[9]);
                // The oldest invite, 3000 minutes, is friend index 2, so it heads the list.
                Assert.Equal("Friend 2", Column("ViewPopupGameRequests/Content", "ElementFriendName")[0]);
            }
        }

        [Fact]
        public void AtATableTheSearchIgnoresCaseKeepsTheEmptyRowAndAnEmptySearchListsEveryFriendAgain()
        {
            const string list = "ViewPopupInviteFriends/Content";
            using (var run = FriendsRun.Start())
            {
                Sit(run, "ButtonPlayNow");
                run.Click("ElementButtonInvite");
                // At a table the list ends with a row whose name label is hidden; Column reads
                // that row as "".
                Assert.Equal(new[] { "Friend One", "Friend Two", "Friend Three", "Friend Four", "" }, Column(list, "LabelPlayerName"));
                Assert.Equal("", HostConsole.Type("InputLabelSearch", "ONE"));
                // "ONE" matches "Friend One", so the search ignores case, and the empty row stays.
                Assert.Equal(new[] { "Friend One", "" }, Column(list, "LabelPlayerName"));
                Assert.Equal("", HostConsole.Type("InputLabelSearch", "nobody"));
                Assert.Equal(new[] { "" }, Column(list, "LabelPlayerName"));
                Assert.Equal("", HostConsole.Type("InputLabelSearch", ""));
                // Clearing the search brings back all four friends plus the empty row.
                Assert.Equal(5, Column(list, "LabelPlayerName").Count);
            }
        }

        [Fact]
        public void LeaderboardsComeFromTheCacheAndTheFriendsRankingIsBuiltHereWithMyRowPinned()
        {
            const string board = "ViewPopupLeaderboard/Content";
            using (var run = FriendsRun.Start())
            {
                run.Restart();
                // The restart fetches six leaderboards, and this count is checked again at the
                // end.
                Assert.True(Engine.RunUntil(() => run.Logged("<- CM_REQUEST_LEADERBOARD") == 6, 5));
                // Raja's count on the server changes after the fetch, but the tab shown below
                // still reads 310, so the board comes from what was fetched at start.
                ServerPlayer(run, "Raja").PotsWon = 999;
                run.Click("ElementLeaderboardButton");
                run.Click("TabBiggestPot");
                run.Click("TabMostChips");
                run.Click("TabHandsWon");
                Assert.True(run.WaitFor(board + "/LabelStat", 5));
                Assert.Equal("310", Column(board, "LabelStat")[1]);

                run.Click("TabBiggestPot");
                run.Click("CheckboxFriendsOnly");
                // The friends-only Biggest Pot ranking has the player pinned at #5 with 0, then
                // the four friends ranked by their values, then the player again at #5.
                Assert.Equal(new[] { "#5", "#1", "#2", "#3", "#4", "#5" }, Column(board, "LabelRank"));
                Assert.Equal(new[] { "Facebook 100001", "Friend Four", "Friend One", "Friend Three", "Friend Two", "Facebook 100001" },
                    Column(board, "LabelPlayerName"));
                Assert.Equal(new[] { "0", "30000", "8000", "6000", "1500", "0" }, Column(board, "LabelStat"));
                // Still six requests: neither switching tabs nor building the friends ranking
                // fetched anything.
                Assert.Equal(6, run.Logged("<- CM_REQUEST_LEADERBOARD"));
            }
        }
    }
}
