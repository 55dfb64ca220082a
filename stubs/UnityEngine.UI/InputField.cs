// Stand-in for UnityEngine.UI.InputField: a text input that keeps its text; it draws nothing.
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public string text;
    }
}
