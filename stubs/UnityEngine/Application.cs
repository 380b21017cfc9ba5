// Stand-in for Unity's Application: the host (Unity) does not run here.
namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// The build's output folder, where Resources/ is copied.
        /// </summary>
        public static string dataPath
        {
            get { return System.AppContext.BaseDirectory.TrimEnd('/', '\\'); }
        }

        /// <summary>
        /// Saves PlayerPrefs and tells the host to stop (Host.quit).
        /// </summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Host.quit = true;
        }
    }
}
