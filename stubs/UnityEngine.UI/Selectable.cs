// Stand-in for UnityEngine.UI.Selectable: a UI control that can be made interactable; it draws nothing.
namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }
}
