// Stand-in for Unity's Behaviour: the host (Unity) does not run here.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
