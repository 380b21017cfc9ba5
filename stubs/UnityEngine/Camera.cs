// Stand-in for Unity's Camera: the host (Unity) does not run here, and nothing is rendered.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return FindObjectOfType<Camera>(); }
        }
    }
}
