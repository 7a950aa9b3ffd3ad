// Stand-in for Unity's engine: input, time, application, screen, scenes and UI (not the engine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Mimics Unity's input, time, screen, scene and UI classes; Input answers from key sets and a
    /// wheel value held in internal fields, and LoadScene only stores the name in Host.pending.
    /// </summary>
    public enum KeyCode { Escape = 27, Space = 32, Alpha1 = 49, Alpha2, Alpha3, Alpha5 = 53, Mouse0 = 323, Mouse1, Mouse2 }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static float wheel;
        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount => 0;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyDown(string name) => down.Contains(Key(name));
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
        public static bool GetButtonDown(string buttonName) => down.Contains(Button(buttonName));
        public static bool GetButton(string buttonName) => held.Contains(Button(buttonName));
        /// <summary>
        /// Every axis except the scroll wheel reads 0 here, unlike Unity, which reads its
        /// configured axes.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? wheel : 0;

        // The project's input settings: Fire1, Fire2, Jump and 5.
        static KeyCode Button(string name) => name == "Fire1" ? KeyCode.Mouse0 : name == "Fire2" ? KeyCode.Mouse1 : name == "Jump" ? KeyCode.Space : Key(name);

        public static KeyCode Key(string name) => char.IsDigit(name[0]) ? (KeyCode)name[0] : Enum.Parse<KeyCode>(name, true);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; } = ".";
        public static void Quit() => Host.QuitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Out.WriteLine(message);
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 768;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HideInInspector : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Host.scene };
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Host.pending = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public RectTransform rectTransform { get; } = new RectTransform();
    }
}
