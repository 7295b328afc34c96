// Stand-in for the engine's drawing, sound, input and device services (UnityEngine): plain holders
// that remember what the scripts set, so a host can read it. Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material
    {
        readonly Dictionary<string, float> floats;
        public Color color = Color.white;
        public Material(Material source = null)
        {
            floats = source == null ? new Dictionary<string, float>() : new Dictionary<string, float>(source.floats);
            if (source != null) color = source.color;
        }
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
        public int sortingOrder;
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
        public Vector2 size = new Vector2(1, 1);
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class ParticleSystem : Component { public Color startColor = Color.white; }

    /// <summary>Remembers the state it was told to play.</summary>
    public class Animator : Behaviour { public string state; public void Play(string stateName) => state = stateName; }
    public class Animation : Behaviour { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Pause or Stop, where in Unity it turns false by itself when a
        /// clip that does not loop ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
    }

    /// <summary>Orthographic: the screen's centre is the camera's position and its height 2 x size.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// Returns the first Camera found on any active object, ignoring its tag and whether it is
        /// enabled, where Unity's Camera.main takes only an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectOfType<Camera>();
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }
    }

    public enum KeyCode { A, D, W, Escape }

    /// <summary>Set by the host before a frame; "Down" and "Up" hold for that one frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static bool mouse, mouseDown, mouseUp;
        public static Vector3 mousePosition;
        public static Vector3 acceleration;

        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && held.Add(key)) down.Add(key);
            if (!pressed && held.Remove(key)) up.Add(key);
        }
        public static void SetMouse(bool pressed, Vector3 position)
        {
            mousePosition = position;
            if (pressed && !mouse) mouseDown = true;
            if (!pressed && mouse) mouseUp = true;
            mouse = pressed;
        }
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        /// <summary>
        /// The button number is ignored, so every mouse button reads as the one state the host set,
        /// where Unity tracks each button apart.
        /// </summary>
        public static bool GetMouseButton(int button) => mouse;
        public static bool GetMouseButtonDown(int button) => mouseDown;
        public static bool GetMouseButtonUp(int button) => mouseUp;
        internal static void endFrame() { down.Clear(); up.Clear(); mouseDown = mouseUp = false; }
        internal static void reset() { endFrame(); held.Clear(); mouse = false; mousePosition = acceleration = Vector3.zero; }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public enum SystemLanguage { English, Russian, Unknown }

    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>What the scripts asked of the device: a quit, and the last page opened.</summary>
        public static bool quitCalled;
        public static string openedURL;
        public static void Quit() => quitCalled = true;
        public static void OpenURL(string url) => openedURL = url;
        public static SystemLanguage systemLanguage
            => Enum.TryParse(CultureInfo.CurrentUICulture.Parent.EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;
        internal static void reset() { quitCalled = false; openedURL = null; }
    }

    /// <summary>Key-value storage kept for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }
    public enum TextAnchor { UpperLeft }
    public class GUIStyleState { public Color textColor; }
    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }
    public static class GUI
    {
        /// <summary>The last label drawn.</summary>
        public static string lastLabel;
        public static void Label(Rect position, string text, GUIStyle style) => lastLabel = text;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
        public float fillAmount = 1;
        public RectTransform rectTransform => transform as RectTransform;
    }
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }
    public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public int buildIndex; }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
    }
}
