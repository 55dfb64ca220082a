// Stand-in for UnityEngine.UI.Graphic: a UI element with a colour; it draws nothing.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f);

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }
    }
}
