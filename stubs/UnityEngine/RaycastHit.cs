// Stand-in for Unity's RaycastHit: the host (Unity) does not run here.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }
}
