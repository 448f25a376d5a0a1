// The host's scenes of the other modes (dragons, tank, older shooter, zombies) and cinematics
// (see Scenes.cs for the line format).
using System.Collections.Generic;

namespace Host
{
    static class ModeScenes
    {
        public static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>
        {
        };
    }
}
