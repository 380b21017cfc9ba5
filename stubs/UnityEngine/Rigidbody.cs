// Stand-in for Unity's Rigidbody: the host (Unity) does not run here. Host.Frame moves a body
// that is not kinematic by its velocity; there is no gravity.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool isKinematic;
    }
}
