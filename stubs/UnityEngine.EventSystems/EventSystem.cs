// Stand-in for UnityEngine.EventSystems, which PlayerInteraction imports; nothing of it is used.
namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
    }
}
