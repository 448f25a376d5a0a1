// Stand-in for plug-in namespaces that the scripts only name in a `using` (Me, UpdateControls, HedgehogTeam.EasyTouch); no type of theirs is used.
// A namespace exists only with a type in it, so each holds one empty marker.
namespace Me { internal static class NamespaceMarker { } }

namespace UpdateControls { internal static class NamespaceMarker { } }

namespace HedgehogTeam.EasyTouch { internal static class NamespaceMarker { } }
