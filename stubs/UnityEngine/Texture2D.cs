// Stand-in for UnityEngine.Texture2D: a blank placeholder with a size.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        public int width;
        public int height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
