using Solvirex.Dalrarix.Networking;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The room as the "Room" scene makes it, GameCore online against the game server stand-in.
    /// </summary>
    public class RoomTests : OnlineTest
    {
        RoomView room;

        void EnterRoom()
        {
            Login();
            GameObject canvas = new GameObject("Canvas");
            canvas.AddComponent<AudioSource>();
            canvas.AddComponent<AudioSource>();
            canvas.AddComponent<RoomSoundController>();
            room = canvas.AddComponent<RoomView>();
        }

        GameObject Find(string path)
        {
            return room.transform.Find(path).gameObject;
        }

        string TextOf(string path)
        {
            return room.transform.Find(path).GetComponent<Text>().text;
        }

        [Fact]
        public void ServerGoingAwayShowsTheServerErrorDialog()
        {
            EnterRoom();
            Run(1);
            Assert.False(Find("ServerError Dialog").activeSelf);
            server.Dispose();
            Until(() => Find("ServerError Dialog").activeSelf, "the server-error dialog");
            Assert.Equal("Unable to connect", TextOf("ServerError Dialog/Title Text"));
        }
    }
}
