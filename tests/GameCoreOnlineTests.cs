/*
 * Drives GameCore in LocalSandboxServer mode against a TcpPeer the test owns, which plays the
 * server's side of the socket by hand. Connect runs the accept, the seed exchange and the reading
 * of the login request on a worker task, while the test thread steps engine frames with Until.
 * Once the login request has arrived, each test sends pushes or answers and waits for the GameCore
 * event they should raise. Dispose closes the peer before the base class resets the engine.
 */
using System;
using System.Threading.Tasks;
using NetProto.Api;
using NetProto.Proto;
using Solvirex.Dalrarix.Networking;
using Xunit;

namespace Tests
{
    public class GameCoreOnlineTests : EngineTest
    {
        readonly GameCore core;
        readonly TcpPeer server = new TcpPeer();

        public GameCoreOnlineTests()
        {
            core = GameCore.Instance;
            core.Init(GameCore.RunningMode.LocalSandboxServer);
        }

        public override void Dispose()
        {
            server.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Connects as LoadingLogin does, and answers the seed exchange; the login is left to the test.
        /// </summary>
        Task<user_login_info> Connect(string username)
        {
            NetProto.Proto.user_login_info info = new NetProto.Proto.user_login_info();
            info.username = username;
            info.password = string.Empty;
            // The server side runs on its own task so the test thread stays free to step frames
            // with Until while Accept and Expect block here; the task ends once the login request
            // has been read and decoded.
            Task<user_login_info> login = Task.Run(() =>
            {
                server.Accept();
                server.Expect(ENetMsgId.get_seed_req);
                seed_info seed = new seed_info();
                seed.client_send_seed = 7;
                server.Send(ENetMsgId.get_seed_ack, seed);
                // The task's result is what the client actually sent, so a test can check that the
                // username given to Connect arrived unchanged.
                return user_login_info.UnPack(new ByteArray(server.Expect(ENetMsgId.user_login_req)));
            });
            core.net.Connect("127.0.0.1", server.Port, info);
            return login;
        }

        [Fact]
        public void SeedExchangeThenLoginReachesLoginSucceed()
        {
            bool loggedIn = false;
            core.LoadingOnLoginSucceed += () => loggedIn = true;
            Task<user_login_info> login = Connect("uuid-1");
            // IsCompleted also turns true if the task threw, and then login.Result rethrows the
            // failure here as an AggregateException.
            Until(() => login.IsCompleted, "the login request");
            Assert.Equal("uuid-1", login.Result.username);

            user_snapshot snapshot = new user_snapshot();
            snapshot.uuid = "uuid-1";
            snapshot.uid = 4242;
            server.Send(ENetMsgId.user_login_succeed_ack, snapshot);
            Until(() => loggedIn, "LoadingOnLoginSucceed");
            Assert.Equal(4242u, Settings.Uid);
            Assert.Equal("uuid-1", Settings.Uuid);
        }

        [Fact]
        public void LoginFailedReachesLoginFailedWithCodeAndText()
        {
            int code = 0;
            string text = null;
            // The handler gets the error_info's code and msg in that order; code starts at 0, so
            // the wait below ends only once a failure with a nonzero code is reported.
            core.LoadingOnLoginFailed += (c, t) => { code = c; text = t; };
            Task<user_login_info> login = Connect("someone@example.com");
            Until(() => login.IsCompleted, "the login request");

            error_info error = new error_info();
            error.code = 401;
            error.msg = "wrong password";
            server.Send(ENetMsgId.user_login_failed_ack, error);
            Until(() => code != 0, "LoadingOnLoginFailed");
            Assert.Equal(401, code);
            Assert.Equal("wrong password", text);
        }

        [Fact]
        public void RoomPushReachesItsEventThroughItsHandler()
        {
            Proto.FlopInfo flop = default(Proto.FlopInfo);
            int activeSeat = -1;
            core.RoomOnDeckFlopWithCards += f => flop = f;
            core.RoomOnTableActiveSeat += (tid, sid) => activeSeat = sid;
            Task<user_login_info> login = Connect("uuid-2");
            Until(() => login.IsCompleted, "the login request");

            holdem_flop_info info = new holdem_flop_info();
            info.tid = 9;
            info.card1 = Proto.HEART_ACE;
            info.card2 = Proto.SPADE_KING;
            info.card3 = Proto.CLUB_2;
            info.active_seat_id = 3;
            info.mainpot = 150;
            server.Send(ENetMsgId.holdem_flop_ack, info);
            // The wait is on the active seat, not on the flop, so the asserts on flop rely on
            // RoomOnDeckFlopWithCards being raised no later than RoomOnTableActiveSeat for the
            // same message.
            Until(() => activeSeat == 3, "the flop");
            Assert.Equal(9u, flop.tid);
            Assert.Equal(new[] { 27, 52, 2 }, new[] { flop.card1, flop.card2, flop.card3 });
            Assert.Equal(150ul, flop.mainpot);
        }

        [Fact]
        public void ACountryThatIsEmptyOrNoMemberArrivesAsNoCountry()
        {
            Proto.SeatInfo seat = default(Proto.SeatInfo);
            Proto.SeatInfoUserProfileInfo seatProfile = default(Proto.SeatInfoUserProfileInfo);
            Proto.Profile profile = default(Proto.Profile);
            core.RoomOnSeatInfo += s => seat = s;
            core.RoomOnSeatInfoGotProfile += p => seatProfile = p;
            core.MainMenuOnLoadProfileSucceed += p => profile = p;
            Task<user_login_info> login = Connect("uuid-5");
            Until(() => login.IsCompleted, "the login request");

            // Three paths each turn a country value into NNN: an empty string in a seat push, the
            // two-letter "CN" in a table profile, and an empty string in the user's own profile.
            holdem_table_seat_info info = new holdem_table_seat_info();
            info.sid = 2;
            info.name = "Ann";
            info.country = "";
            server.Send(ENetMsgId.holdem_table_seat_info_ack, info);
            Until(() => seat.Name == "Ann", "the seat info");
            Assert.Equal(CountryCodeAlpha3.NNN, seat.Country);

            core.RoomSeatInfoProfileGet(1, 7);
            server.Expect(ENetMsgId.profile_get_req);
            table_profile_info tableProfile = new table_profile_info();
            tableProfile.uid = 7;
            tableProfile.country = "CN";
            server.Send(ENetMsgId.profile_get_succeed_ack, tableProfile);
            Until(() => seatProfile.uid == 7, "the seat's profile");
            Assert.Equal(CountryCodeAlpha3.NNN, seatProfile.country);

            core.MainMenuLoadProfileReq();
            server.Expect(ENetMsgId.holdem_user_profile_req);
            holdem_user_profile userProfile = new holdem_user_profile();
            userProfile.uid = 4242;
            userProfile.country = "";
            server.Send(ENetMsgId.holdem_user_profile_ack, userProfile);
            // Uid is the wait condition because it stays 0 until the answer arrives, so the
            // Country read next comes from this answer and not from the default profile.
            Until(() => profile.Uid == 4242, "the profile");
            Assert.Equal(CountryCodeAlpha3.NNN, profile.Country);
        }

        [Fact]
        public void FramesSplitOrJoinedInTheStreamAreEachDelivered()
        {
            int handEnds = 0;
            core.RoomOnTableHandEnd += tid => handEnds++;
            Task<user_login_info> login = Connect("uuid-3");
            Until(() => login.IsCompleted, "the login request");

            table_id_info end = new table_id_info();
            end.tid = 1;
            // Frame gives the bytes of one complete message; two copies back to back make two
            // frames in one buffer.
            byte[] one = TcpPeer.Frame(ENetMsgId.holdem_hand_end_ack, end);
            byte[] two = new byte[one.Length * 2];
            one.CopyTo(two, 0);
            one.CopyTo(two, one.Length);
            // The first write holds only 3 bytes of the first frame, and the second holds the rest
            // of it plus the whole second frame: for an n-byte frame the writes are 3 and 2n − 3
            // bytes long. The client must keep the partial bytes across reads and then find both
            // frames in one read; handEnds reaching 2 shows that neither frame was lost.
            server.Write(two[..3]);
            System.Threading.Thread.Sleep(20);
            server.Write(two[3..]);
            Until(() => handEnds == 2, "two hand ends");
        }

        [Fact]
        public void ServerGoingAwayRaisesDisconnected()
        {
            bool disconnected = false;
            core.OnDisconnected += () => disconnected = true;
            Task<user_login_info> login = Connect("uuid-4");
            Until(() => login.IsCompleted, "the login request");
            // Closing the peer after login ends the connection from the server's side, which the
            // client must report through OnDisconnected.
            server.Dispose();
            Until(() => disconnected, "OnDisconnected");
        }

        [Fact]
        public void ConnectToAClosedPortRaisesConnectionTimeout()
        {
            bool timedOut = false;
            core.OnConnectionTimeout += () => timedOut = true;
            // The port is read before Dispose, so the client connects to a port where nothing
            // listens any more; the test expects OnConnectionTimeout for this.
            int port = server.Port;
            server.Dispose();
            core.net.Connect("127.0.0.1", port, new NetProto.Proto.user_login_info());
            Until(() => timedOut, "OnConnectionTimeout");
        }
    }
}
