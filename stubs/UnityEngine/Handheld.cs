// Stand-in for UnityEngine.Handheld: counts the vibrations asked of the device.
namespace UnityEngine
{
    public static class Handheld
    {
        public static int VibrateCount;

        public static void Vibrate()
        {
            VibrateCount++;
        }
    }
}
