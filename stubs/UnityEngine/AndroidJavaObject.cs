// Stand-in for Unity's Android bridge object: records each call instead of reaching Java.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>
        /// Every call made through the bridge, as "class.method(args)".
        /// </summary>
        public static List<string> Calls = new List<string>();

        protected string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            record("new", args);
        }

        public void Call(string methodName, params object[] args)
        {
            record(methodName, args);
        }

        protected void record(string methodName, object[] args)
        {
            Calls.Add(className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public override string ToString()
        {
            return className;
        }
    }
}
