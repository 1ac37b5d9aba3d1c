// Stand-in for the Unity engine, not Unity: the UI, event system, scene and audio mixer members
// that the game's scripts in src/ and the start program call, written from those callers.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color normalColor, highlightedColor;

        public override string ToString() => normalColor + "/" + highlightedColor;
    }

    public class Button : Component
    {
        public ColorBlock colors;
    }

    public class Slider : Component
    {
        public ColorBlock colors;
    }

    public class Image : Component
    {
        public Color color;
    }

    public class Text : Component
    {
        public string text;
        public Color color;
        public Font font;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Component
    {
        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }

    public class StandaloneInputModule : Component
    {
        public bool forceModuleActive;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }

        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        internal static Scene active;

        public static event System.Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        // The load happens when the frame ends
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingLoad = sceneBuildIndex;

        public static void LoadScene(string sceneName) => LoadScene(Engine.IndexOf(sceneName));

        internal static void Loaded() => sceneLoaded?.Invoke(active, LoadSceneMode.Single);

        internal static void Reset() => sceneLoaded = null;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}

namespace UnityEngine.Animations
{
    // The namespace holds no type that the scripts use; this one only makes it exist for them
    public static class AnimationsNamespace { }
}
