// Stand-in for UnityEngine.Debug: the console, with a count of logged exceptions.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static int ExceptionCount;

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            ExceptionCount++;
            Console.WriteLine("Exception: " + exception);
        }
    }
}
