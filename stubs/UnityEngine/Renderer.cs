// Stand-in for UnityEngine.Renderer: holds a material; it draws nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material mat;

        public Material material
        {
            get { return mat ?? (mat = new Material()); }
            set { mat = value; }
        }
    }
}
