// Stand-in for Unity's Quaternion: the host (Unity) does not run here, and rotation is not
// simulated; a rotation is only kept and copied.
namespace UnityEngine
{
    public struct Quaternion
    {
    }
}
