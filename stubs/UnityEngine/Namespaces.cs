// Stand-in for the UnityEngine.UI and UnityEngine.EventSystems namespaces (Unity 4.6): the game imports them but uses no type.
namespace UnityEngine.UI
{
    internal class NamespaceAnchor
    {
    }
}

namespace UnityEngine.EventSystems
{
    internal class NamespaceAnchor
    {
    }
}
