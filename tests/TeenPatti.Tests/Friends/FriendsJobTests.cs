using System.Linq;
using Calleza.Native;
using Prime31;
using UnityEngine;
using Xunit;
using static TeenPatti.Tests.Friends.FriendsRun;
using static TeenPatti.Tests.Table.TableRun;

namespace TeenPatti.Tests.Friends
{
    /// <summary>
    /// The friends jobs through the whole program: inviting friends (J20), playing with friends (J21), inviting them to my
    /// table (J22), answering game requests (J23), the join-friend banner (J24) and the leaderboards (J25).
    /// </summary>
    public class FriendsJobTests
    {
        /// <summary>
        /// The containers of the three pooled lists; Rows takes their active children in sibling
        /// order, so assertions on a column also check row order.
        /// </summary>
        const string List = "ViewPopupInviteFriends/Content";
        const string Requests = "ViewPopupGameRequests/Content";
        const string Board = "ViewPopupLeaderboard/Content";

        [Fact]
        public void TheInvitePopupListsFriendsSearchFiltersAndFacebookAndWhatsAppInvitesReachTheirStandIns()
        {
            // The run is disposed when the block ends, even when an assertion inside fails.
            using (var run = FriendsRun.Start())
            {
                run.Click("ButtonInviteFriends");
                run.Click("ButtonFacebookInviteFriends");
                // Single requires that the Facebook invite sent exactly one request, carrying both
                // of these ids.
                Assert.Equal(new[] { "100002", "100003" }, FacebookStandIn.SentRequests.Single());
                run.Click("TabInviteWAFriends");
                run.Click("ButtonWhatsapp");
                Assert.Equal("Join me in 3-Patti! http://game.example/teenpatti", CallezaNativePlugin.SentWhatsAppMessages.Single());
                // The device stand-in lives as long as the process: later tests count their own messages.
                CallezaNativePlugin.SentWhatsAppMessages.Clear();

                run.Click("TabPlayWithFriends");
                Assert.Equal(new[] { "Friend One", "Friend Two", "Friend Three", "Friend Four" }, Column(List, "LabelPlayerName"));
                // Type is expected to return an empty string before the list is read again.
                Assert.Equal("", HostConsole.Type("InputLabelSearch", "friend t"));
                // "friend t" keeps "Friend Two" and "Friend Three" but drops "Friend One" and
                // "Friend Four", so the lower-case query matched capitalised names.
                Assert.Equal(new[] { "Friend Two", "Friend Three" }, Column(List, "LabelPlayerName"));
                // No exception was recorded by the engine at any point of the flow above.
                Assert.Empty(Engine.Exceptions);
            }
        }

        [Fact]
        public void InfoOpensAFriendsProfileAndJoinSeatsThePlayerAtTheFriendsTableOrSaysWhyNot()
        {
            using (var run = FriendsRun.Start())
            {
                run.Click("ElementFriendsButton");
                // ClickInRow finds the row by its name label, fails if the Info button is hidden,
                // invokes it and then runs the engine for a tenth of a second.
                ClickInRow(List, "LabelPlayerName", "Friend Four", "ButtonInfo");
                Assert.True(run.WaitFor("ViewPopupProfile/LabelPlayerName", 5), run.Show());
                Assert.Equal("Friend Four", Label("ViewPopupProfile/LabelPlayerName"));
                run.Click("ViewPopupProfile/ButtonClose");
                Assert.True(run.WaitGone("ViewPopupProfile", 5));
                run.Click("ElementFriendsButton");
                // Shown uses Single, so this passes only if Friend Three's row exists with its
                // Join button hidden.
                Assert.False(Shown(List, "LabelPlayerName", "Friend Three", "ButtonJoin"));
                ClickInRow(List, "LabelPlayerName", "Friend Two", "ButtonJoin");
                // Message closes the popup with its confirm button, so the friends list has to be
                // reopened before the next row is clicked.
                Assert.Equal("Could not join your friend: Your friend is not at a table.", Message(run));
                run.Click("ElementFriendsButton");
                ClickInRow(List, "LabelPlayerName", "Friend Four", "ButtonJoin");
                Assert.Equal("Could not join your friend: There is no free seat at your friend's table.", Message(run));
                run.Click("ElementFriendsButton");
                ClickInRow(List, "LabelPlayerName", "Friend One", "ButtonJoin");
                // SeatedWith checks that the server puts this session and the friend at the same
                // table, and that the table shows the friend's name.
                SeatedWith(run, "Friend One");
            }
        }

        [Fact]
        public void AnOnlineFriendsInviteOnAnEmptySeatAndInviteSelectedAndInviteAllSendRequests()
        {
            // Known throws unless exactly one configured player has this name; the delay keeps
            // Friend Three offline for the first six seconds.
            using (var run = FriendsRun.Start(s => Known(s, "Friend Three").OnlineAfterSeconds = 6))
            {
                Sit(run, "ButtonPlayNow");
                // The 15-second wait leaves room for the six-second delay before the
                // specific-invite button can appear.
                Assert.True(run.WaitFor("ElementButtonInviteSpecific", 15), run.Show());
                run.Click("ElementButtonInviteSpecific");
                Assert.Equal("Invitation sent: Your friend has been invited to this table.", Message(run));
                Assert.True(WaitLogged(run, "Friend Three sits at", 5));

                run.Click("ElementButtonInvite");
                // Only Friend Two is ticked, so Invite Table sends to the selection alone.
                ClickInRow(List, "LabelPlayerName", "Friend Two", "Checkbox");
                run.Click("ButtonInviteTable");
                Assert.Equal("Invitation sent: Your friends have been invited to this table.", Message(run));
                Assert.True(WaitLogged(run, "Friend Two sits at", 5));
                SeatedWith(run, "Friend Two");

                run.Click("ElementButtonInvite");
                run.Click("ButtonInviteAll");
                // The count is compared with ==, so the wait fails if the log shows more or fewer
                // than six sent game requests.
                Assert.True(Engine.RunUntil(() => run.Logged("<- CM_SEND_GAME_REQUEST") == 6, 5));
            }
        }

        [Fact]
        public void GameRequestsListOldestFirstRejectRemovesTheRowAndAcceptSeatsThePlayer()
        {
            using (var run = FriendsRun.Start())
            {
                Assert.Equal("2", Label("LabelGameInviteCount"));
                run.Click("ButtonGameRequest");
                // Friend Four invited five minutes ago and Friend One two minutes ago, so Four
                // comes first.
                Assert.Equal(new[] { "Friend Four", "Friend One" }, Column(Requests, "ElementFriendName"));
                Assert.Equal(new[] { "5 mins ago", "2 mins ago" }, Column(Requests, "ElementTime"));
                // Rejecting closes the popup itself, and the badge drops from 2 to 1.
                ClickInRow(Requests, "ElementFriendName", "Friend Four", "ElementButtonCancel");
                Assert.True(run.WaitGone("ViewPopupGameRequests", 5));
                Assert.Equal("1", Label("LabelGameInviteCount"));

                run.Click("ButtonGameRequest");
                Assert.Equal(new[] { "Friend One" }, Column(Requests, "ElementFriendName"));
                ClickInRow(Requests, "ElementFriendName", "Friend One", "ElementButtonAccept");
                SeatedWith(run, "Friend One");
                // Two responses were logged: one for the reject and one for the accept.
                Assert.Equal(2, run.Logged("<- CM_GAME_REQUEST_RESPONSE"));
            }
        }

        [Fact]
        public void TheJoinFriendBannerSlidesInAndItsJoinSeatsThePlayer()
        {
            using (var run = FriendsRun.Start())
            {
                var panel = HostConsole.Find("ViewNotificationJoinFriend/Panel", out _).transform;
                // The two waits run in order: the panel must first rise to y ≥ 100 and then fall
                // back to y ≤ 0, each within ten seconds.
                Assert.True(Engine.RunUntil(() => panel.localPosition.y >= 100, 10), "the banner did not slide in");
                Assert.True(Engine.RunUntil(() => panel.localPosition.y <= 0, 10), "the banner did not slide out");
                // Join is clicked after the banner has slid back out, and it still seats the
                // player.
                run.Click("ViewNotificationJoinFriend/ElementButtonJoin");
                SeatedWith(run, "Friend One");
            }
        }

        [Fact]
        public void TheLeaderboardShowsMyRankFirstThenEachTabsRanksAndFriendsOnlyShowsOnlyFriends()
        {
            using (var run = FriendsRun.Start())
            {
                // The leaderboards are fetched as the program starts: started again, it asks as the Facebook player.
                run.Restart();
                run.Click("ElementLeaderboardButton");
                Assert.True(run.WaitFor(Board + "/LabelRank", 5), run.Show());
                // Row 0 is the player's own rank (#8), pinned above the board's own #1 and #2.
                Assert.Equal(new[] { "#8", "#1", "#2" }, Column(Board, "LabelRank").Take(3));
                Assert.Equal(new[] { "Facebook 100001", "Raja", "Meera", "Friend One" }, Column(Board, "LabelPlayerName").Take(4));
                // Index 1 is the top-ranked row; index 0 is the pinned row of the player.
                Assert.Equal("310", Column(Board, "LabelStat")[1]);
                run.Click("TabBiggestPot");
                // Skip(1) drops the pinned row so that only the tab's ranking is compared.
                Assert.Equal(new[] { "Meera", "Raja", "Friend Four" }, Column(Board, "LabelPlayerName").Skip(1).Take(3));
                run.Click("TabMostChips");
                Assert.Equal(new[] { "#7", "#1" }, Column(Board, "LabelRank").Take(2));
                Assert.Equal("250000", Column(Board, "LabelStat")[1]);

                run.Click("CheckboxFriendsOnly");
                // With friends only, the player's name appears twice: pinned first, then again at
                // its place among the friends.
                Assert.Equal(new[] { "Facebook 100001", "Friend One", "Friend Three", "Friend Four", "Facebook 100001", "Friend Two" },
                    Column(Board, "LabelPlayerName"));
            }
        }
    }
}
