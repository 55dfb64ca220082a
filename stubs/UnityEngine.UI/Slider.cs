// Stand-in for UnityEngine.UI.Slider: a slider that keeps its value; it draws nothing.
namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public float value;
    }
}
