// Stand-ins for UnityEngine.SceneManagement, the standard assets' CrossPlatformInput and the
// DG.Tweening library: the scripts name these namespaces in `using` lines but call nothing in them.
namespace UnityEngine.SceneManagement
{
}

namespace UnityStandardAssets.CrossPlatformInput
{
}

namespace DG.Tweening
{
}
