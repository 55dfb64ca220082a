// Stand-in for UnityEngine.RectTransform: a transform with a UI anchor position and size.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }
}
