// Stand-in for UnityEngine.UI.RawImage: a UI image with its texture; it draws nothing.
namespace UnityEngine.UI
{
    public class RawImage : Graphic
    {
        public Texture texture;
    }
}
