/*
 * Exercises GameCore's menu, lobby, profile and store requests against the game server after Login
 * from OnlineTest. Answers are checked against an account whose chips read 11000 after login and
 * against a server-side account, Bot, which appears in lists, inboxes and tables. Ask sends a
 * request and steps frames until the watched value is no longer its default, so each test
 * subscribes its handlers first and then reads answers one at a time. Within a test, later checks
 * depend on state set by earlier requests, such as the name and country from the profile update.
 */
using System;
using Solvirex.Dalrarix.Networking;
using Xunit;

namespace Tests
{
    public class GameServerMenuTests : OnlineTest
    {
        /// <summary>
        /// Uid of an account the server already has; the tests expect it in the inbox, featured
        /// players, leaderboards, table 1 and, once asked, as a friend.
        /// </summary>
        const uint Bot = 10001;

        /// <summary>
        /// Sends a request and steps frames until its event has set the value.
        /// </summary>
        static T Ask<T>(Action request, Func<T> value, string what)
        {
            request();
            // Comparing with default(T) has two effects: a value that is already non-default
            // returns at once, and an answer equal to the default, such as 0, false or null, is
            // never seen, so the wait times out. An empty array is not null, so it still counts as
            // an answer.
            Until(() => !Equals(value(), default(T)), what);
            return value();
        }

        [Fact]
        public void MainMenuRequestsAnswerFromTheAccount()
        {
            uint lottery = 0;
            int nextHours = 0;
            // Subscribed before Login because the lottery arrives after login without any request
            // for it.
            core.MainMenuOnDailyLottery += (chips, hours) => { lottery = chips; nextHours = hours; };
            Login();
            Until(() => lottery != 0, "the daily lottery after login");
            Assert.Equal(24, nextHours);

            Proto.Profile profile = default(Proto.Profile);
            core.MainMenuOnLoadProfileSucceed += p => profile = p;
            Assert.Equal(11000ul, Ask(core.MainMenuLoadProfileReq, () => profile.Chips, "the profile"));
            bool updated = false;
            core.MainMenuOnProfileUpdateSucceed += () => updated = true;
            Proto.ProfileUpdateReqInfo update = new Proto.ProfileUpdateReqInfo { nickname = "Ann", status = "hi", country = CountryCodeAlpha3.DEU };
            Ask(() => core.MainMenuProfileUpdate(update), () => updated, "the profile update");
            // Reset so that Ask waits for the answer to this second request; the profile from the
            // first request already has a name and would end the wait at once.
            profile = default(Proto.Profile);
            Assert.Equal("Ann", Ask(core.MainMenuLoadProfileReq, () => profile.Name, "the updated profile"));
            Assert.Equal(CountryCodeAlpha3.DEU, profile.Country);

            bool sent = false;
            int unread = 0, sendFailed = 0;
            Proto.InboxList inbox = default(Proto.InboxList);
            Proto.InboxListDetail detail = default(Proto.InboxListDetail);
            core.MainMenuOnInboxSendSucceed += () => sent = true;
            core.MainMenuOnInboxSendFailed += e => sendFailed = e.code;
            core.MainMenuOnInboxUnreadCount += n => unread = n;
            core.MainMenuOnInboxListSucceed += l => inbox = l;
            core.MainMenuOnInboxListDetailSucceed += d => detail = d;
            // This sends a message to the account's own uid. Afterwards the unread count reads 2
            // and the inbox has two entries, Bot's first and this account's second, each with
            // amount 1.
            Ask(() => core.MainMenuInboxSendReq(Settings.Uid, "hello"), () => sent, "the message sent");
            Assert.Equal(2, Ask(core.MainMenuInboxUnreadCountReq, () => unread, "the unread count"));
            Ask(core.MainMenuInboxListReq, () => inbox.list, "the inbox list");
            Assert.Equal((Bot, (byte)1), (inbox.list[0].uid, inbox.list[0].amount));
            Assert.Equal((Settings.Uid, (byte)1), (inbox.list[1].uid, inbox.list[1].amount));
            Ask(() => core.MainMenuInboxListDetailReq(Settings.Uid), () => detail.list, "the messages");
            Assert.Equal("hello", detail.list[0].Message);
            // Uid 4 is refused with 400; sendFailed is still 0 at this point, so Ask waits for
            // this failure.
            Assert.Equal(400, Ask(() => core.MainMenuInboxSendReq(4, "hello"), () => sendFailed, "the failed send"));

            uint[] featured = null, friends = null;
            core.MainMenuOnOnlineFeaturedPlayers += l => featured = l;
            core.MainMenuOnOnlineFriends += l => friends = l;
            Assert.Equal(new[] { Bot }, Ask(core.MainMenuHoldemOnlineFeaturedPlayersReq, () => featured, "featured players"));
            // Featured players hold only Bot, while the online friends list is empty, since this
            // test adds no friend.
            Assert.Empty(Ask(core.MainMenuHoldemOnlineFriendsReq, () => friends, "online friends"));

            Proto.LeaderboardsByChipsInfo chips = default(Proto.LeaderboardsByChipsInfo);
            core.MainMenuOnLeaderboardsByChipsSucceed += l => chips = l;
            Ask(core.MainMenuLeaderboardsListByChipsReq, () => chips.list, "the leaderboard");
            Assert.Equal((Bot, Settings.Uid), (chips.list[0].uid, chips.list[1].uid));
            Assert.Equal((2u, 11000L), (chips.myinfo.rank, chips.myinfo.chips));

            Proto.LeaderboardsWeeklyTournamentByIndividualInfo players = default(Proto.LeaderboardsWeeklyTournamentByIndividualInfo), top = players;
            Proto.LeaderboardsWeeklyTournamentByCountryInfo countries = default(Proto.LeaderboardsWeeklyTournamentByCountryInfo);
            core.MainMenuOnLeaderboardsWeeklyTournamentByIndividualSucceed += l => players = l;
            core.MainMenuOnLeaderboardsWeeklyTournamentByCountrySucceed += l => countries = l;
            core.MainMenuOnLeaderboardsWeeklyTournamentByCountryTopPlayersSucceed += l => top = l;
            Assert.Equal(2, Ask(core.MainMenuLeaderboardsWeeklyTournamentByIndividualReq, () => players.list, "players of the week").Length);
            Assert.Equal(new[] { CountryCodeAlpha3.CAN, CountryCodeAlpha3.DEU },
                Array.ConvertAll(Ask(core.MainMenuLeaderboardsWeeklyTournamentByCountryReq, () => countries.list, "countries of the week"), c => c.country));
            Assert.Equal(2u, countries.myinfo.rank);
            // DEU's top players list holds "Ann" because the profile update above set this
            // account's name and country.
            Ask(() => core.MainMenuLeaderboardsWeeklyTournamentByCountryTopPlayersReq(CountryCodeAlpha3.DEU), () => top.list, "top players of a country");
            Assert.Equal(new[] { "Ann" }, Array.ConvertAll(top.list, p => p.name));

            string notice = null;
            int rates = 0;
            core.MainMenuOnNoticeSucceed += n => notice = n.data;
            core.MainMenuOnAppstoreRate += () => rates++;
            // The first rate request raises MainMenuOnAppstoreRate once, and after the like-it
            // request a second rate request must not raise it again. The count is checked only
            // after the notice wait below has stepped more frames, which gives a second event time
            // to arrive.
            Ask(core.MainMenuAppstoreRateReq, () => rates, "the rate question");
            core.MainMenuAppstoreRateLikeItReq();
            core.MainMenuAppstoreRateReq();
            // The notice greets the account by the name set in the profile update.
            Assert.Contains("Welcome, Ann", Ask(core.MainMenuNoticeReq, () => notice, "the notice"));
            Assert.Equal(1, rates);
        }

        [Fact]
        public void LobbyListsTheTableAndJoinsOnlyIt()
        {
            Proto.LobbyCategoriesInfo categories = default(Proto.LobbyCategoriesInfo);
            Proto.LobbyTable table = default(Proto.LobbyTable);
            int tableFailed = 0, joinFailed = 0;
            uint joined = 0;
            core.LobbyOnCategoriesSucceed += c => categories = c;
            core.LobbyOnTableInfoSucceed += t => table = t;
            core.LobbyOnTableInfoFailed += e => tableFailed = e.code;
            core.LobbyOnJoinTableSucceed += tid => joined = tid;
            core.LobbyOnJoinTableFailed += e => joinFailed = e.code;
            Login();
            Ask(core.LobbyCategoriesReq, () => categories.Categories, "the categories");
            // The first category holds only table 1, where Bot sits in seat 5 with 2000 chips.
            Assert.Equal(new uint[] { 1 }, categories.Categories[0].tables);
            Ask(() => core.LobbyTableInfoReq(1), () => table.players, "the table");
            Assert.Equal((5, Bot, 2000ul), (table.players[0].SeatId, table.players[0].Uid, table.players[0].Chips));
            // Table 7 does not exist, so both the info and the join request fail with 404; the
            // join to table 1 then succeeds with its id.
            Assert.Equal(404, Ask(() => core.LobbyTableInfoReq(7), () => tableFailed, "no table 7"));
            Assert.Equal(404, Ask(() => core.LobbyJoinTableReq(7), () => joinFailed, "no join to table 7"));
            Assert.Equal(1u, Ask(() => core.LobbyJoinTableReq(1), () => joined, "the join"));
        }

        [Fact]
        public void ProfileRequestsKeepLikesBlocksCommentsAndFriends()
        {
            Proto.Profile profile = default(Proto.Profile);
            Proto.TexasPokerStats stats = default(Proto.TexasPokerStats);
            Proto.ProfileFacebookPublicCommentsInfo comments = default(Proto.ProfileFacebookPublicCommentsInfo);
            Proto.ProfileCommentItem posted = default(Proto.ProfileCommentItem);
            Proto.ProfileHonorInfo honors = default(Proto.ProfileHonorInfo);
            uint reported = 0, blocked = 0, unblocked = 0, friend = 0;
            int blockFailed = 0, unblockFailed = 0, statsFailed = 0;
            uint[] friends = null;
            core.ProfileOnGetProfileSucceed += p => profile = p;
            core.ProfileOnTexasPokerStatsSucceed += s => stats = s;
            core.ProfileOnTexasPokerStatsFailed += e => statsFailed = e.code;
            core.ProfileOnFacebookPublicCommentsSucceed += c => comments = c;
            core.ProfileOnFacebookPublicCommentPostSucceed += c => posted = c;
            core.ProfileOnHonorsSucceed += h => honors = h;
            core.ProfileOnReportAbuseSucceed += uid => reported = uid;
            core.ProfileOnBlockSucceed += uid => blocked = uid;
            core.ProfileOnBlockFailed += e => blockFailed = e.code;
            core.ProfileOnUnblockSucceed += uid => unblocked = uid;
            core.ProfileOnUnblockFailed += e => unblockFailed = e.code;
            core.ProfileOnAddFriendSucceed += f => friend = f.uid;
            core.MainMenuOnOnlineFriends += l => friends = l;
            Login();

            Assert.Equal("Robot", Ask(() => core.ProfileGetReq(Bot), () => profile.Name, "the bot's profile"));
            Assert.Equal(CountryCodeAlpha3.CAN, profile.Country);
            Assert.Equal(2u, Ask(() => core.ProfileTexasPokerStatsReq(Settings.Uid), () => stats.Rank, "the stats"));
            Assert.Equal(11000L, stats.Chips);
            Assert.Equal(404, Ask(() => core.ProfileTexasPokerStatsReq(4), () => statsFailed, "no stats for uid 4"));
            // Posting a comment on Bot's profile answers with the poster's uid, and the comments
            // read next show it first with its text.
            Assert.Equal(Settings.Uid, Ask(() => core.ProfileFacebookPublicCommentPostReq(Bot, "nice play"), () => posted.uid, "the comment posted"));
            Ask(() => core.ProfileFacebookPublicCommentsReq(Bot), () => comments.list, "the comments");
            Assert.Equal((Settings.Uid, "nice play"), (comments.list[0].uid, comments.list[0].txt));
            // An empty honors array still ends the wait, since only null counts as no answer.
            Assert.Empty(Ask(() => core.ProfileHonorsReq(Settings.Uid), () => honors.list, "the honors"));

            Assert.Equal(Bot, Ask(() => core.ProfileReportAbuseReq(Bot), () => reported, "the report"));
            Assert.Equal(Bot, Ask(() => core.ProfileBlockReq(Bot), () => blocked, "the block"));
            // A second block of the same uid fails with 400, and so does a second unblock, so
            // blocking twice and unblocking a uid that is not blocked are both refused.
            Assert.Equal(400, Ask(() => core.ProfileBlockReq(Bot), () => blockFailed, "the second block"));
            Assert.Equal(Bot, Ask(() => core.ProfileUnblockReq(Bot), () => unblocked, "the unblock"));
            Assert.Equal(400, Ask(() => core.ProfileUnblockReq(Bot), () => unblockFailed, "the second unblock"));

            // Bot accepts the friend request at once, and from then on the online friends list
            // holds Bot, where the menu test found it empty.
            Assert.Equal(Bot, Ask(() => core.ProfileFriendAddReq(Bot), () => friend, "the bot's yes"));
            Assert.Equal(new[] { Bot }, Ask(core.MainMenuHoldemOnlineFriendsReq, () => friends, "online friends"));
        }

        [Fact]
        public void StoreConfirmsOnlyAReceiptForAnEarlierCheckout()
        {
            Proto.iap_store_list_info list = default(Proto.iap_store_list_info);
            string order = null, receipt = null;
            int confirmFailed = 0;
            Proto.Profile profile = default(Proto.Profile);
            core.IAPOnListSucceed += l => list = l;
            core.IAPOnCheckoutSucceed += o => order = o.uuid;
            core.IAPOnConfirmSucceed += r => receipt = r.receipt;
            core.IAPOnConfirmFailed += e => confirmFailed = e.code;
            core.MainMenuOnLoadProfileSucceed += p => profile = p;
            Login();
            Assert.Equal("chips_10k", Ask(core.IAPGetListReq, () => list.skus, "the store list")[0].sku);
            // The checkout answers with an order uuid, and only a receipt whose order field
            // matches it is confirmed.
            Ask(() => core.IAPCheckout("chips_10k", "0.99", "USD"), () => order, "the checkout");

            // A receipt naming another order fails with 402 before the real confirm is tried.
            Assert.Equal(402, Ask(() => core.IAPConfirm("{\"sku\":\"chips_10k\",\"order\":\"other\",\"token\":\"t\"}"), () => confirmFailed, "a receipt for another order"));
            string paid = "{\"sku\":\"chips_10k\",\"order\":\"" + order + "\",\"token\":\"t\"}";
            // The confirm answers with the receipt string as sent, and the chips go from 11000 to
            // 21000, so the chips_10k sku adds 10000.
            Assert.Equal(paid, Ask(() => core.IAPConfirm(paid), () => receipt, "the confirm"));
            Assert.Equal(21000ul, Ask(core.MainMenuLoadProfileReq, () => profile.Chips, "the profile"));
            // Reset so that Ask waits for a new failure instead of returning the earlier 402 at
            // once; confirming the same receipt twice is refused.
            confirmFailed = 0;
            Assert.Equal(402, Ask(() => core.IAPConfirm(paid), () => confirmFailed, "the same receipt again"));
        }
    }
}
