// Stand-in for Unity's Debug: the host (Unity) does not run here; Log prints.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }
}
