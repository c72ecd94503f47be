// Stand-in for the Unity engine's static services: Time, Input (driven by the host), Application,
// Debug, PlayerPrefs (in memory, with an optional file), WaitForSeconds and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Engine.now; } }
        public static float deltaTime { get; internal set; }
        /// <summary>0 stops deltaTime, Invoke, WaitForSeconds and FixedUpdate; Update still runs.</summary>
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        Escape
    }

    /// <summary>The host presses and releases; GetMouseButtonDown/Up and GetKeyDown are true in the next frame.</summary>
    public static class Input
    {
        static readonly int[] downFrame = new int[3], upFrame = new int[3];
        static readonly Dictionary<KeyCode, int> keyFrame = new Dictionary<KeyCode, int>();

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button) { return downFrame[button] == Engine.frame; }
        public static bool GetMouseButtonUp(int button) { return upFrame[button] == Engine.frame; }
        public static bool GetKeyDown(KeyCode key) { return keyFrame.TryGetValue(key, out int f) && f == Engine.frame; }

        public static void PressMouse(int button, Vector2 position)
        {
            mousePosition = position;
            downFrame[button] = Engine.frame + 1;
        }

        public static void ReleaseMouse(int button, Vector2 position)
        {
            mousePosition = position;
            upFrame[button] = Engine.frame + 1;
        }

        public static void PressKey(KeyCode key)
        {
            keyFrame[key] = Engine.frame + 1;
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        WindowsPlayer,
        IPhonePlayer,
        LinuxPlayer
    }

    public static class Application
    {
        /// <summary>This machine's platform, never an Apple one.</summary>
        public static RuntimePlatform platform { get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer; } }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            // Unity hands the address to the system to open, but this stub only prints it.
            Engine.Print("OpenURL: " + url);
        }

        /// <summary>No renderer: prints the file name that it would write.</summary>
        public static void CaptureScreenshot(string filename, int superSize)
        {
            // superSize is ignored here, while Unity multiplies the capture resolution by it.
            Engine.Print("CaptureScreenshot: " + filename);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message?.ToString()); }
        public static void LogError(object message) { Engine.Print("Error: " + message); }
    }

    /// <summary>In memory; the host may name a file that they are read from at once and written to on Save and on quit.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static void UseFile(string path)
        {
            file = path;
            if (!File.Exists(path))
                return;
            foreach (KeyValuePair<string, string> pair in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)))
            {
                string text = pair.Value.Substring(1);
                values[pair.Key] = pair.Value[0] == 'i' ? int.Parse(text) : pair.Value[0] == 'f' ? float.Parse(text, CultureInfo.InvariantCulture) : text;
            }
        }

        public static void Save()
        {
            if (file == null)
                return;
            Dictionary<string, string> saved = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> pair in values)
                saved[pair.Key] = (pair.Value is int ? "i" : pair.Value is float ? "f" : "s") + Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
            File.WriteAllText(file, JsonSerializer.Serialize(saved));
        }

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is dropped, and AddComponent in this stub never reads the attribute.
        /// Unity would also add the required component alongside the one added.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
