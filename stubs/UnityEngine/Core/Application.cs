// Stand-in for the engine (UnityEngine): Application (level loading through the host's scene builder, quit,
// URLs logged) and SceneManager.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return true; } }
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

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get { return Engine.SceneNames.IndexOf(name); } }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { Application.LoadLevel(sceneBuildIndex); }
        public static Scene GetActiveScene() { return new Scene { name = Engine.CurrentScene }; }
    }
}
