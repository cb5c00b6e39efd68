// Stand-in for the game engine's value types, art and sound: a plain, headless replacement, not the
// engine itself. Nothing is drawn or played; art and sound are blank placeholders.
using System;
using BigGustave;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static float Distance(Vector2 a, Vector2 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1})", x, y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", x, y, z);
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color yellow { get { return new Color(1, 1, 0); } }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The maximum is left out, as the engine does for whole numbers.
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    // A picture's size, the pixels set on it and, where it came from a file, its bytes; nothing is
    // decoded or drawn.
    public class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }
        public byte[] bytes { get; private set; }
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        // As in the engine, the rows go from the bottom up.
        public void SetPixels(Color[] colors)
        {
            pixels = colors;
        }

        // The PNG file is written by BigGustave; its rows go from the top down.
        public byte[] EncodeToPNG()
        {
            PngBuilder png = PngBuilder.Create(width, height, true);
            for (int i = 0; i < pixels.Length; i++)
            {
                Color c = pixels[i];
                png.SetPixel(new Pixel(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a), false), i % width, height - 1 - i / width);
            }
            return png.Save();
        }

        static byte ToByte(float value)
        {
            return (byte)Math.Round(Math.Clamp(value, 0, 1) * 255);
        }

        // Nothing is drawn, so reading the screen leaves the picture as it is.
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }

        // Reads the size from a PNG's header; other bytes give an empty picture.
        internal static Texture2D FromBytes(byte[] data)
        {
            bool png = data != null && data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
            Texture2D t = new Texture2D(png ? ReadInt(data, 16) : 0, png ? ReadInt(data, 20) : 0);
            t.bytes = data;
            return t;
        }

        static int ReadInt(byte[] data, int at)
        {
            return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3];
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite s = new Sprite();
            s.texture = texture;
            s.rect = rect;
            return s;
        }
    }

    public class AudioClip : Object
    {
    }

    // Plays nothing; it keeps what was last played, for the host to see.
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }
    }
}
