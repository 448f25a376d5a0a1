// The host's menu scenes: the objects the menu and loading scripts look up (see Scenes.cs for the line format).
using System.Collections.Generic;

namespace Host
{
    static class MenuScenes
    {
        public static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>
        {
            { "Menu", new[] {
                "Main Camera#MainCamera: Camera, AudioListener, CameraFade",
                "GameState: GameState",
                "BackGroundMusic#BackGroundMusic: AudioSource, BgMusic",
                "MainMenuManager: MainMenuManager",
                "MainMenu: MainMenu",
                "TopBar: TopBarScript",
                "EnergyManager: EnergyManager",
                "InAppHandler: InAppHandler",
                "SceneSpawnManager: SceneSpawnManager",
            } },
            { "LoadingScene", new[] {
                "Main Camera#MainCamera: Camera, AudioListener",
                "Loading: SwitchScreenScript, Text",
            } },
        };
    }
}
