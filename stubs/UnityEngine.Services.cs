// Stand-in for Unity's engine services and assets that src/ calls: time, prefs (in memory), random,
// log, screen, immediate-mode GUI (recorded in Host.Drawn), input, application, scenes, quality,
// audio, animator, renderer, mesh, analytics and the UI components. Nothing is drawn or heard:
// what the scripts ask for is recorded for a test to read.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static float time => (float)Host.ScaledTime;

        public static float timeScale { get; set; } = 1f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;

        public static void SetFloat(string key, float value) => Values[key] = value;

        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;

        public static void SetString(string key, string value) => Values[key] = value;

        public static void DeleteAll() => Values.Clear();
    }

    public static class Random
    {
        internal static readonly System.Random Source = new System.Random();

        public static int Range(int min, int max) => Source.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1920;

        public static int height { get; internal set; } = 1080;
    }

    public enum TextAnchor
    {
        MiddleCenter
    }

    public enum ScaleMode
    {
        StretchToFill
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public Font font;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
        public Font font;
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static Color contentColor = Color.white;
        public static int depth;

        public static void Label(Rect position, string text) => Label(position, text, skin.label);

        public static void Label(Rect position, string text, GUIStyle style) => Host.Drawn.Add(new Drawing("label", position, text, null));

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Host.Drawn.Add(new Drawing("button", position, text, null));
            // A button reports a click only when Host.TapPoint lies inside its rect, and that tap
            // is then cleared, so a later overlapping button drawn in the same pass returns false.
            if (Host.TapPoint is Vector2 tap && position.Contains(tap))
            {
                Host.TapPoint = null;
                return true;
            }
            return false;
        }

        public static void DrawTexture(Rect position, Texture image) => Host.Drawn.Add(new Drawing("texture", position, null, image));

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) => DrawTexture(position, image);
    }

    public enum KeyCode
    {
        Space,
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.Keys.Contains(key);
    }

    public class AsyncOperation
    {
        internal int buildIndex;

        /// <summary>
        /// Progress is fixed at 0.9 in this stub, while Unity's rises as the load runs and reaches
        /// 1 once the scene is done.
        /// </summary>
        public float progress => 0.9f;

        public bool allowSceneActivation { get; set; } = true;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static void Quit() => Host.QuitRequested = true;

        public static AsyncOperation LoadLevelAsync(int index)
        {
            var operation = new AsyncOperation { buildIndex = index };
            Host.Loads.Add(operation);
            return operation;
        }
    }

    public static class QualitySettings
    {
        internal static int level;

        public static void SetQualityLevel(int index) => level = index;

        public static int GetQualityLevel() => level;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true once Play is called in this stub, while Unity clears it when
        /// playback ends or is stopped.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;

        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        /// <summary>
        /// The size is ignored in this stub, while Unity allocates a texture of that width and
        /// height.
        /// </summary>
        public Texture2D(int width, int height)
        {
        }
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class Mesh : Object
    {
        private Vector2[] uvs = new Vector2[0];

        public Vector2[] uv { get => (Vector2[])uvs.Clone(); set => uvs = (Vector2[])value.Clone(); }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; } = new Mesh();
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = string.Empty;
    }

    public class Camera : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is ignored in this stub, so AddComponent does not add it as Unity
        /// does.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }
}

namespace UnityEngine.Networking
{
    // Only named by a using directive in src/.
    internal static class NetworkingNamespace
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void RemoveAllListeners() => listeners.Clear();

        public void Invoke()
        {
            foreach (var listener in listeners.ToList()) listener();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }

        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        internal static Scene active;

        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex) => Host.PendingScene = Host.SceneAt(sceneBuildIndex);

        public static void LoadScene(string sceneName) => Host.PendingScene = new Scene { buildIndex = Array.IndexOf(Host.BuildScenes, sceneName), name = sceneName };

        internal static void RaiseLoaded(Scene scene) => sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName) => Host.AnalyticsEvents.Add(customEventName);
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;

        public Color color { get; set; } = Color.black;
    }

    public class Image : MonoBehaviour
    {
        private float fill = 1f;

        public Color color { get; set; } = Color.white;

        public Sprite sprite { get; set; }

        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable { get; set; } = true;

        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }
}
