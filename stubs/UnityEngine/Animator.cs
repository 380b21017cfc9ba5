// Stand-in for Unity's Animator: the host (Unity) does not run here, and nothing is animated.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
    }
}
