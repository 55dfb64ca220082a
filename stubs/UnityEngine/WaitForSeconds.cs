// Stand-in for UnityEngine.WaitForSeconds: a coroutine pause in scaled time.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }
}
