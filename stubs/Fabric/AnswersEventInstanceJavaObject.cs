// Stand-in for Fabric Answers' event wrapper: holds the Java event object, made through the
// Android bridge stand-in, that AnswersSharedInstanceJavaObject.Log hands on.
using UnityEngine;

namespace Fabric.Answers.Internal
{
    public class AnswersEventInstanceJavaObject
    {
        public AndroidJavaObject javaObject;

        public AnswersEventInstanceJavaObject(string eventType, params object[] args)
        {
            javaObject = new AndroidJavaObject("com.crashlytics.android.answers." + eventType, args);
        }
    }
}
