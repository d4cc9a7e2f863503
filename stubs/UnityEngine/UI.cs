// Stand-in for UnityEngine (engine not available): the UnityEngine.UI namespace, imported but not used by the project.
namespace UnityEngine.UI
{
	internal static class NamespaceMarker { }
}
