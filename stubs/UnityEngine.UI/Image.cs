// Stand-in for UnityEngine.UI.Image: a UI image with its sprite and fill; it draws nothing.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }
}
