/*
 * Wraps the Java singleton returned by the static getInstance call on the named Android class and
 * forwards log calls to it by method name.
 */
using UnityEngine;

namespace Fabric.Answers.Internal
{
    class AnswersSharedInstanceJavaObject
    {
        AndroidJavaObject javaObject;

        public AnswersSharedInstanceJavaObject ()
        {
            var actualAnswersJavaClass = new AndroidJavaClass("com.crashlytics.android.answers.Answers");
            javaObject = actualAnswersJavaClass.CallStatic<AndroidJavaObject>("getInstance");
        }

       public void Log (string methodName, AnswersEventInstanceJavaObject eventInstance)
       {
           // Calls the named Java method, passing the event's underlying Java object.
           javaObject.Call(methodName, eventInstance.javaObject);
       }
    }
}
