/*
 * Checks RemoteController's key repeat with a held left arrow: one click on the press, another
 * once the hold passes the wait time, and an immediate click on a new press.
 */
using Solvirex.Dalrarix.Networking;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class RemoteControllerTests : EngineTest
    {
        [Fact]
        public void HeldArrowClicksOnceThenAgainAfterTheWaitTime()
        {
            RemoteController remote = RemoteController.Instance;
            int clicks = 0;
            remote.OnButtonLeftClicked += () => clicks++;
            Input.Press(KeyCode.LeftArrow);
            // After 1.5 s held there is still only one click; by 2.3 s the repeat has fired once.
            Run(1.5f);
            Assert.Equal(1, clicks);
            Run(0.8f);
            Assert.Equal(2, clicks);
            Input.Release(KeyCode.LeftArrow);
            Run(0.2f);
            Input.Press(KeyCode.LeftArrow);
            Run(0.2f);
            // The third click comes within 0.2 s of the new press, so a release resets the wait.
            Assert.Equal(3, clicks);
        }
    }
}
