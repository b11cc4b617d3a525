// Stand-in for UnityEngine.EventSystems and UnityEngine.SocialPlatforms: the scripts only name them in a
// `using`; a namespace is seen from another assembly only through a type in it, hence the empty markers.
namespace UnityEngine.EventSystems
{
    internal static class NamespaceMarker
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    internal static class NamespaceMarker
    {
    }
}
