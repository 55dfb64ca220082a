// Stand-in for UnityEngine.Time: PlayerLoop sets deltaTime to its frame step times timeScale.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
    }
}
