// Stand-in for Unity's SceneManager: the host (Unity) does not run here. The host sets the
// build's scene count and the active scene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int sceneCountInBuildSettings { get; set; } = 1;
        public static int activeSceneIndex { get; set; }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = activeSceneIndex };
        }
    }
}
