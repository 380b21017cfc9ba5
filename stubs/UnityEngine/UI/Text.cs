// Stand-in for Unity's UI Text: the host (Unity) does not run here, and nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
