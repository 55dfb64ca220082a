// Stand-in for UnityEngine.Screen: a phone-sized portrait screen.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
        public static int sleepTimeout;
    }
}
