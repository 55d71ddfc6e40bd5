// Stand-in for the Unity engine's assets: Resources.Load reads the Resources folder beside the
// program (.txt as TextAsset, .wav as AudioClip, .png as Texture2D); AudioSource and Animation
// play for their length in simulated time. Nothing is heard or drawn.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>The asset at path (no extension), or null when no file is there.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            Object asset = null;
            if (File.Exists(file + ".txt")) asset = new TextAsset { text = File.ReadAllText(file + ".txt") };
            else if (File.Exists(file + ".wav")) asset = AudioClip.FromWav(File.ReadAllBytes(file + ".wav"));
            else if (File.Exists(file + ".png")) asset = Texture2D.FromPng(File.ReadAllBytes(file + ".png"));
            if (asset != null) asset.name = Path.GetFileName(path);
            return asset;
        }

        /// <summary>Nothing is held beyond its users here, so there is nothing to free.</summary>
        public static void UnloadUnusedAssets() { }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }

        /// <summary>Reads the size from the PNG header (IHDR, big-endian).</summary>
        internal static Texture2D FromPng(byte[] png)
        {
            return new Texture2D { width = BigEndian(png, 16), height = BigEndian(png, 20) };
        }

        private static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }

        /// <summary>The length is the data chunk's size over the byte rate of the fmt chunk.</summary>
        internal static AudioClip FromWav(byte[] wav)
        {
            int byteRate = 0, dataSize = 0;
            for (int at = 12; at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32(wav, at + 4))
            {
                string id = System.Text.Encoding.ASCII.GetString(wav, at, 4);
                if (id == "fmt ") byteRate = BitConverter.ToInt32(wav, at + 16);
                if (id == "data") dataSize = BitConverter.ToInt32(wav, at + 4);
            }
            return new AudioClip { length = byteRate > 0 ? (float)dataSize / byteRate : 0f };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        private float endTime;

        public bool isPlaying { get { return clip && Time.time < endTime; } }

        public void Play()
        {
            if (!clip) return;
            Debug.Log("Sound played: " + clip.name);
            endTime = Time.time + clip.length;
        }

        public void Stop() { endTime = 0f; }
    }

    public class Animation : Behaviour
    {
        private float endTime;
        public bool isPlaying { get { return Time.time < endTime; } }

        /// <summary>Plays the object's one clip, a quarter of a second long here.</summary>
        public bool Play()
        {
            endTime = Time.time + 0.25f;
            return true;
        }
    }
}
