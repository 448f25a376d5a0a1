// Stand-in for the engine (UnityEngine): Application (level loading through the host's scene builder, quit,
// URLs logged) and the SceneManagement namespace.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11 }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int targetFrameRate { get; set; } = -1;
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
                return string.IsNullOrEmpty(dir) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "escape-game") : dir;
            }
        }
        public static string loadedLevelName { get { return Engine.CurrentScene; } }
        public static int loadedLevel { get { return Engine.SceneNames.IndexOf(Engine.CurrentScene); } }

        public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        public static void LoadLevel(int index) { Engine.RequestLoad(Engine.SceneNames[index]); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoad(name, Engine.AsyncLoadSeconds); }
        public static void Quit() { Engine.Quit(); }
        public static void OpenURL(string url) { Debug.Log("[OpenURL] " + url); }
    }
}

// The scripts only name it in a `using`; a namespace exists only with a type in it.
namespace UnityEngine.SceneManagement { internal static class NamespaceMarker { } }
