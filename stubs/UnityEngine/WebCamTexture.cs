// Stand-in for the device's camera as the game engine gives it: a plain replacement, not a camera.
// Once playing, it has a frame from the next engine frame on: one plain colour, at the size asked for.
using System;

namespace UnityEngine
{
    public class WebCamTexture : Object
    {
        static readonly Color Plain = new Color(0.5f, 0.5f, 0.5f);

        int playedAt = -1;

        public int width { get; private set; }
        public int height { get; private set; }

        public WebCamTexture(int requestedWidth, int requestedHeight)
        {
            width = requestedWidth;
            height = requestedHeight;
        }

        public bool didUpdateThisFrame
        {
            get { return playedAt >= 0 && Engine.frameCount > playedAt; }
        }

        public void Play()
        {
            playedAt = Engine.frameCount;
        }

        public void Stop()
        {
            playedAt = -1;
        }

        public Color[] GetPixels()
        {
            Color[] frame = new Color[width * height];
            Array.Fill(frame, Plain);
            return frame;
        }
    }
}
