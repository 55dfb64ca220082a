// Stand-in for UnityEngine.UI.Text: a UI label that keeps its string; it draws nothing.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text;
    }
}
