// Stand-in for Unity's KeyCode, with the keys the scripts read: the host (Unity) does not run here.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        O = 111
    }
}
