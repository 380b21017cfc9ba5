// Stand-in for Unity's Input: the host (Unity) does not run here. Host.PressKey presses a key
// for the next frame.
namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keys.Contains(key);
        }
    }
}
