using UnityEngine.SceneManagement;

namespace Releases.Scripts
{
    public static class LevelsInfo
    {
        /// <summary>
        /// Whether the build holds a level to go on to.
        /// </summary>
        public static bool HasLevels
        {
            get { return SceneManager.sceneCountInBuildSettings > 1; }
        }
    }
}
