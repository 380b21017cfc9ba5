// Stand-in for Unity's Random: the host (Unity) does not run here.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float value { get { return (float)random.NextDouble(); } }

        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }
    }
}
