// The host's scenes of the other modes (dragons, tank, older shooter, zombies) and cinematics
// (see Scenes.cs for the line format).
using System.Collections.Generic;

namespace Host
{
    static class ModeScenes
    {
        public static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>
        {
            // The intro cinematic: it plays for about the length of its sequence, then loads the menu.
            { "cinematics2", new[] {
                "Main Camera#MainCamera: Camera, AudioListener",
                "Cinematics: Cinematics",
                "set Cinematics Cinematics.sceneSwitch true", "set Cinematics Cinematics.starttime 30",
            } },
        };
    }
}
