// Stand-in for Unity's Collision: the host (Unity) does not run here.
namespace UnityEngine
{
    public class Collision
    {
        public ContactPoint[] contacts;
    }
}
