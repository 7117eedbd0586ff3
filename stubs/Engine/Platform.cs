// Stands in for the Unity engine: the device and the player around the game (Application, Screen,
// Input, Debug, PlayerPrefs, screenshots, vibration, cameras). What a person would see or hear from
// the device and no screen text shows is printed, one line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>
        /// Settable here so the host can choose them; in Unity, internetReachability, platform,
        /// dataPath and persistentDataPath are read-only.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// The game's target, Android, unless the host says otherwise.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static string dataPath { get; set; } = Directory.GetCurrentDirectory();
        public static string persistentDataPath { get; set; } = Directory.GetCurrentDirectory();
        public static int targetFrameRate { get; set; } = -1;

        public static void Quit()
        {
            foreach (MonoBehaviour behaviour in Engine.behaviours.ToArray())
            {
                Engine.Call(behaviour, "OnApplicationQuit", null);
            }
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            Device.Say("open " + url);
        }
    }

    /// <summary>
    /// Prints what the device shows or plays outside the screen's texts.
    /// </summary>
    internal static class Device
    {
        internal static void Say(string what)
        {
            Console.WriteLine("[device] " + what);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// In Unity, Screen.width and Screen.height report the real display and cannot be set; here
        /// they stay at 720 by 1280 unless the host changes them.
        /// </summary>
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Device.Say("vibrate");
        }
    }

    public enum KeyCode
    {
        C,
        Escape
    }

    /// <summary>
    /// The host sets what is held; presses and releases are seen by the frame after the change.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<string> keys = new HashSet<string>();
        static bool mouseHeld, mouseNow, mouseBefore;

        public static void SetKey(string name, bool held)
        {
            if (held)
            {
                keys.Add(name);
            }
            else
            {
                keys.Remove(name);
            }
        }

        public static void SetMouseButton(bool held)
        {
            mouseHeld = held;
        }

        internal static void NextFrame()
        {
            mouseBefore = mouseNow;
            mouseNow = mouseHeld;
        }

        public static bool GetKey(string name)
        {
            return keys.Contains(name);
        }

        public static bool GetKey(KeyCode key)
        {
            return GetKey(key.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Only button 0 is tracked, so any other button gives false here, unlike Unity, which also
        /// reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseNow && !mouseBefore;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !mouseNow && mouseBefore;
        }
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static readonly Logger unityLogger = new Logger();

        public static void Log(object message)
        {
            if (unityLogger.logEnabled)
            {
                Console.WriteLine(message);
            }
        }

        /// <summary>
        /// Does nothing in this stub; Unity draws the ray as a line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
        {
        }
    }

    /// <summary>
    /// Kept in a file under persistentDataPath, so that a second launch sees the first one's values.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string loadedFrom;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class ScreenCapture
    {
        /// <summary>
        /// Writes a PNG of the (blank) screen at the end of the frame; a relative name lands under
        /// persistentDataPath.
        /// </summary>
        public static void CaptureScreenshot(string filename)
        {
            string path = Path.Combine(Application.persistentDataPath, filename);
            Engine.endOfFrame.Add(() => File.WriteAllBytes(path, new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false).EncodeToPNG()));
        }
    }

    public enum TextureFormat
    {
        RGB24
    }

    public class Texture2D : Object
    {
        public readonly int width, height;
        readonly byte[] pixels;

        /// <summary>
        /// format and mipChain are ignored and every pixel takes three bytes, whereas Unity's
        /// Texture2D follows the format given.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        /// <summary>
        /// Nothing is rendered, so the screen read is blank.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            Array.Clear(pixels, 0, pixels.Length);
        }

        /// <summary>
        /// Empty here; in Unity, Apply uploads the changed pixels to the graphics card.
        /// </summary>
        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            var image = new MemoryStream();
            using (var deflate = new ZLibStream(image, CompressionLevel.Fastest, true))
            {
                for (int row = 0; row < height; row++)
                {
                    deflate.WriteByte(0);
                    deflate.Write(pixels, row * width * 3, width * 3);
                }
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new byte[13];
            BigEndian(header, 0, width);
            BigEndian(header, 4, height);
            header[8] = 8;
            header[9] = 2;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", image.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void BigEndian(byte[] buffer, int offset, int value)
        {
            for (int i = 0; i < 4; i++)
            {
                buffer[offset + i] = (byte)(value >> (24 - 8 * i));
            }
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] body = type.Select(c => (byte)c).Concat(data).ToArray();
            var numbers = new byte[4];
            BigEndian(numbers, 0, data.Length);
            png.Write(numbers);
            png.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
                }
            }
            BigEndian(numbers, 0, (int)~crc);
            png.Write(numbers);
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// The active camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get { return Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); }
        }

        /// <summary>
        /// Orthographic: x and y span the screen, z is the distance in front of the camera.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfHeight = orthographicSize;
            float halfWidth = halfHeight * Screen.width / Screen.height;
            var local = new Vector3((position.x - 0.5f) * 2f * halfWidth, (position.y - 0.5f) * 2f * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }
    }
}
