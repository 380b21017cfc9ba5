// Stand-in for Unity's Scene: the host (Unity) does not run here.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }
}
