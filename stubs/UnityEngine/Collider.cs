// Stand-in for Unity's Collider: the host (Unity) does not run here.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }
}
