// Stand-in for UnityEngine.Camera: one plain projection along +z (20 world units fill the screen
// height) and its inverse, so a tap at an object's screen point hits it.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public float fieldOfView = 60f;

        private float scale
        {
            get { return Screen.height / 20f; }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(d.x * scale + Screen.width / 2f, d.y * scale + Screen.height / 2f, d.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Ray(new Vector3(p.x + (position.x - Screen.width / 2f) / scale, p.y + (position.y - Screen.height / 2f) / scale, p.z), Vector3.forward);
        }
    }
}
