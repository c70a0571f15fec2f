// Stand-in for Unity Standard Assets' cross-platform input (UnityStandardAssets.CrossPlatformInput): ShareFB only names the namespace.
namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
    }
}
