// Stand-in for Unity's player loop: runs frames of Awake, Start, Update, coroutines and trigger
// checks over the scene, and sends the application's lifecycle messages. Message methods are found
// by name, private ones too, and an exception a script throws is logged and the loop goes on.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>
        /// Unscaled seconds per frame.
        /// </summary>
        public static float FrameStep = 1f / 60f;

        private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        public static void Frame()
        {
            Time.deltaTime = FrameStep * Time.timeScale;
            GameObject[] objects = GameObject.All.ToArray();
            foreach (GameObject go in objects)
            {
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                {
                    if (!b.Awoken && go.activeInHierarchy)
                    {
                        b.Awoken = true;
                        Send(b, "Awake");
                    }
                }
            }
            foreach (GameObject go in objects)
            {
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                {
                    if (!b.Started && b.enabled && go.activeInHierarchy && !go.Removed)
                    {
                        b.Started = true;
                        Send(b, "Start");
                    }
                }
            }
            foreach (GameObject go in objects)
            {
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                {
                    if (b.Started && b.enabled && go.activeInHierarchy)
                    {
                        Send(b, "Update");
                    }
                }
            }
            foreach (GameObject go in objects)
            {
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                {
                    try
                    {
                        b.StepCoroutines(Time.deltaTime);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
            Physics.Step();
            Input.EndFrame();
        }

        /// <summary>
        /// Runs frames for the given seconds of unscaled time.
        /// </summary>
        public static void Run(float seconds)
        {
            for (float t = 0f; t < seconds; t += FrameStep)
            {
                Frame();
            }
        }

        /// <summary>
        /// Sends a message to every behaviour of the scene, as OnApplicationPause and
        /// OnApplicationQuit are.
        /// </summary>
        public static void SendToAll(string message, params object[] args)
        {
            foreach (GameObject go in GameObject.All.ToArray())
            {
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                {
                    Send(b, message, args);
                }
            }
        }

        /// <summary>
        /// Calls the named method of a behaviour if it has one; returns whether it had.
        /// </summary>
        public static bool Send(Component target, string message, params object[] args)
        {
            MethodInfo method = Find(target.GetType(), message);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        internal static MethodInfo Find(Type type, string message)
        {
            string key = type.FullName + "." + message;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == message)
                        {
                            method = m;
                        }
                    }
                }
                methods[key] = method;
            }
            return method;
        }
    }
}
