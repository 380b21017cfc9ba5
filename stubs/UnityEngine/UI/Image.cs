// Stand-in for Unity's UI Image: the host (Unity) does not run here, and nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }
}
