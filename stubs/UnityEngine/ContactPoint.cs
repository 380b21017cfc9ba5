// Stand-in for Unity's ContactPoint: the host (Unity) does not run here.
namespace UnityEngine
{
    public struct ContactPoint
    {
        public Collider otherCollider;
    }
}
