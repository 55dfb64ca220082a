// Stand-in for UnityEngine.UI.Button: a button; the host presses what its onClick would call.
namespace UnityEngine.UI
{
    public class Button : Selectable
    {
    }
}
