// Stand-in for Unity's Time: the host (Unity) does not run here. Host.Frame advances it.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }
}
