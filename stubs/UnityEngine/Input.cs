// Stand-in for UnityEngine.Input: the host sets a touch for one frame.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition;
        private static bool buttonDown;

        /// <summary>
        /// A press at the given screen point, seen during the next frame.
        /// </summary>
        public static void SetMouseButtonDown(Vector3 position)
        {
            mousePosition = position;
            buttonDown = true;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && buttonDown;
        }

        internal static void EndFrame()
        {
            buttonDown = false;
        }
    }
}
