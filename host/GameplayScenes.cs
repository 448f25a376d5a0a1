// The host's gameplay scenes: the objects the level scripts look up (see Scenes.cs for the line format).
using System.Collections.Generic;

namespace Host
{
    static class GameplayScenes
    {
        public static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>
        {
        };
    }
}
