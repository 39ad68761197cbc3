// Stand-in for the Unity engine, not the engine itself: input read from state that the driver sets,
// sprites, sound, animation and UI that keep what they were given, screenshots and scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, B, D, P, S, V, W, UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static HashSet<string> buttons = new HashSet<string>();
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        /// <summary>
        /// An axis or button never set reads as 0 or false here; Unity throws for names not set up
        /// in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed ? held.Add(key) : held.Remove(key)) (pressed ? down : up).Add(key);
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        public string state;
        public void Play(string stateName) => state = stateName;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip, played;
        public void Play() => played = clip;
    }

    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename) => System.IO.File.WriteAllBytes(filename,
            Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGNgAAAAAgABSK+kcQAAAABJRU5ErkJggg=="));
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }
}

namespace UnityEngine.SceneManagement
{
    // Scenes are built in code: each index has a builder, as the build settings list scenes.
    public static class SceneManager
    {
        static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static int? pending;
        public static int loads;

        public static void AddScene(int sceneBuildIndex, Action build) => scenes[sceneBuildIndex] = build;

        public static void LoadScene(int sceneBuildIndex)
        {
            // Loads at once, clearing all objects and coroutines, whereas Unity completes a
            // LoadScene on the next frame.
            Engine.Clear();
            scenes[sceneBuildIndex]();
            loads++;
        }

        public static void LoadSceneAsync(int sceneBuildIndex) => pending = sceneBuildIndex;

        internal static void EndFrame()
        {
            if (pending is int index)
            {
                pending = null;
                LoadScene(index);
            }
        }
    }
}
