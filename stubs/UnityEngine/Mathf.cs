// Stand-in for Unity's Mathf: the host (Unity) does not run here.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) { return Math.Min(Math.Max(value, min), max); }
        public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
    }
}
