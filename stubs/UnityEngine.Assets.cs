// Stand-in for the Unity engine's assets, devices and platform services that the game's scripts
// call: textures (PNG through BigGustave), sprites, sounds and particle systems that are not drawn
// or played but logged, a plain GET for WWW, PlayerPrefs in a file, and the console for Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using BigGustave;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
    }

    public static class Application
    {
        // The language of the machine's current UI culture, Unknown when it has none.
        public static SystemLanguage systemLanguage
        {
            get
            {
                string language = CultureInfo.CurrentUICulture.EnglishName.Split(" (")[0];
                return Enum.TryParse(language, out SystemLanguage found) ? found : SystemLanguage.Unknown;
            }
        }

        /// <summary>
        /// Settable here, unlike Unity's read-only persistentDataPath.
        /// </summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "MagicGame");

        // Stands in for the device's browser.
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }
    }

    // Kept in a file under persistentDataPath, so that they outlast a restart.
    public static class PlayerPrefs
    {
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Load()
        {
            return File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
        }

        public static string GetString(string key, string defaultValue)
        {
            return Load().TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Dictionary<string, string> prefs = Load();
            prefs[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(prefs));
        }
    }

    public enum TextureFormat { ARGB32 }

    public class Texture2D : Object
    {
        Color[] pixels;

        public int width { get; private set; }
        public int height { get; private set; }

        /// <summary>
        /// The format and mipChain arguments are ignored, where Unity uses them.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            Resize(width, height);
        }

        void Resize(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        // (0, 0) is the bottom left pixel, as in Unity.
        public void SetPixel(int x, int y, Color color)
        {
            pixels[y * width + x] = color;
        }

        public Color GetPixel(int x, int y)
        {
            return pixels[y * width + x];
        }

        public byte[] EncodeToPNG()
        {
            PngBuilder builder = PngBuilder.Create(width, height, true);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Color c = GetPixel(x, y);
                    builder.SetPixel(new Pixel(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a), false), x, height - 1 - y);
                }
            }
            return builder.Save();
        }

        static byte ToByte(float value)
        {
            return (byte)Math.Round(Mathf.Clamp(value, 0f, 1f) * 255);
        }

        // Takes the picture's size.
        public bool LoadImage(byte[] data)
        {
            Png png = Png.Open(data);
            Resize(png.Width, png.Height);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Pixel p = png.GetPixel(x, height - 1 - y);
                    SetPixel(x, y, new Color32(p.R, p.G, p.B, p.A));
                }
            }
            // Returns true whenever Png.Open accepts the data, where Unity's LoadImage returns
            // false for data it cannot decode.
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Bounds bounds { get; private set; }

        // Stand-in's way to make placeholder art: the sprite shows the whole texture.
        public static Sprite Create(Texture2D texture, float pixelsPerUnit)
        {
            // Unity's Sprite.Create also takes a rect and a pivot; here the bounds are centred on
            // the origin with half the texture's size in units.
            var extents = new Vector3(texture.width / pixelsPerUnit / 2, texture.height / pixelsPerUnit / 2, 0);
            return new Sprite { texture = texture, bounds = new Bounds { extents = extents } };
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioClip : Object
    {
    }

    // Stands in for the speaker: it logs what it plays.
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Debug.Log("Sound: " + clip.name + " (volume " + volumeScale.ToString(CultureInfo.InvariantCulture) + ")");
        }
    }

    // Holds the values the game's scripts set; nothing is drawn.
    public class ParticleSystem : Component
    {
        int maxParticles = 1000;
        MinMaxCurve startSize = 1f;
        MinMaxCurve startLifetime = 5f;
        MinMaxCurve rateOverTime = 10f;
        Burst[] bursts = new Burst[0];

        public bool isPlaying { get; private set; }
        public MainModule main { get { return new MainModule { system = this }; } }
        public EmissionModule emission { get { return new EmissionModule { system = this }; } }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public struct MinMaxCurve
        {
            public float constant, constantMin, constantMax;

            public MinMaxCurve(float constant)
            {
                this.constant = constant;
                constantMin = constantMax = 0;
            }

            public MinMaxCurve(float min, float max)
            {
                constant = 0;
                constantMin = min;
                constantMax = max;
            }

            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public struct Burst
        {
            public short minCount, maxCount;
        }

        public struct MainModule
        {
            internal ParticleSystem system;

            public int maxParticles { get { return system.maxParticles; } set { system.maxParticles = value; } }
            public MinMaxCurve startSize { get { return system.startSize; } set { system.startSize = value; } }
            public MinMaxCurve startLifetime { get { return system.startLifetime; } set { system.startLifetime = value; } }
        }

        public struct EmissionModule
        {
            internal ParticleSystem system;

            public MinMaxCurve rateOverTime { get { return system.rateOverTime; } set { system.rateOverTime = value; } }
            public void SetBursts(Burst[] bursts)
            {
                system.bursts = (Burst[])bursts.Clone();
            }

            public Burst GetBurst(int index)
            {
                return system.bursts[index];
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Fetches its URL with a plain GET when made; error is null when the request finished.
    public class WWW
    {
        public string text { get; private set; }
        public string error { get; private set; }

        /// <summary>
        /// Blocks the caller until the response has been read, where Unity's WWW loads in the
        /// background and is waited on by yielding it.
        /// </summary>
        public WWW(string url)
        {
            try
            {
                using (var client = new HttpClient())
                using (HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult())
                {
                    text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode)
                    {
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }
}
