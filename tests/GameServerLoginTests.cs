using Solvirex.Dalrarix.Networking;
using Xunit;

namespace Tests
{
    public class GameServerLoginTests : OnlineTest
    {
        [Fact]
        public void GuestLoginThenEmailLoginWithAWrongPasswordFails()
        {
            Login();
            Assert.NotEqual(0u, Settings.Uid);
            Assert.False(string.IsNullOrEmpty(Settings.Uuid));

            int code = 0;
            core.LoadingOnLoginFailed += (c, t) => code = c;
            Settings.Email = "nobody@example.com";
            Settings.Password = "wrong";
            core.LoadingLogin(Proto.LoginMethods.EMAIL);
            Until(() => code != 0, "LoadingOnLoginFailed");
            Assert.Equal(401, code);
        }
    }
}
