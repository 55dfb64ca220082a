// Stand-in for UnityEngine.Sprite: a blank placeholder.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
