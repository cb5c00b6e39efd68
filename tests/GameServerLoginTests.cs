/*
 * Runs the full login path against the game server through OnlineTest's Login and core. It starts
 * with a guest account, signs that account up with an email, and then tries email logins with a
 * wrong password and with the right one.
 */
using Solvirex.Dalrarix.Networking;
using Xunit;

namespace Tests
{
    public class GameServerLoginTests : OnlineTest
    {
        [Fact]
        public void GuestLoginSignUpThenEmailLoginChecksThePassword()
        {
            Login();
            uint guest = Settings.Uid;
            Assert.NotEqual(0u, guest);
            Assert.False(string.IsNullOrEmpty(Settings.Uuid));

            int signUps = 0, signUpFailure = 0;
            core.MainMenuOnSignUpWithEmailSucceed += () => signUps++;
            core.MainMenuOnSignUpWithEmailFailed += (code, msg) => signUpFailure = code;
            core.MainMenuSignUpWithEmailReq("ann@example.com", "secret");
            Until(() => signUps == 1, "MainMenuOnSignUpWithEmailSucceed");
            Assert.Equal(guest, Settings.Uid);
            // The same address with different letter case is refused with 409, so the server
            // treats email addresses as equal regardless of case.
            core.MainMenuSignUpWithEmailReq("ANN@example.com", "other");
            Until(() => signUpFailure != 0, "MainMenuOnSignUpWithEmailFailed");
            Assert.Equal(409, signUpFailure);

            int code = 0;
            bool loggedIn = false;
            core.LoadingOnLoginFailed += (c, t) => code = c;
            core.LoadingOnLoginSucceed += () => loggedIn = true;
            Settings.Email = "ann@example.com";
            Settings.Password = "wrong";
            core.LoadingLogin(Proto.LoginMethods.EMAIL);
            Until(() => code != 0, "LoadingOnLoginFailed");
            Assert.Equal(401, code);

            Settings.Password = "secret";
            // Uid is cleared first so that the closing assert shows the email login itself set it
            // back to the guest's uid.
            Settings.Uid = 0;
            core.LoadingLogin(Proto.LoginMethods.EMAIL);
            Until(() => loggedIn, "LoadingOnLoginSucceed");
            Assert.Equal(guest, Settings.Uid);
        }
    }
}
