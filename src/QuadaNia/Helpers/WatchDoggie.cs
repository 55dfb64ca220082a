/*
 * Stores one handler each for quit, pause and resume, and calls it when Unity reports that
 * application event; each Watch call replaces the handler it sets.
 */
using System;
using UnityEngine;

namespace QuadaNia.Helpers
{
    /// <summary>
    /// Calls its handlers when the app pauses, resumes and quits.
    /// </summary>
    public class WatchDoggie : MonoBehaviour
    {
        private Action onQuit;
        private Action onPause;
        private Action onResume;

        public void WatchQuit(Action quit)
        {
            onQuit = quit;
        }

        public void WatchPause(Action pause, Action resume)
        {
            onPause = pause;
            onResume = resume;
        }

        private void OnApplicationPause(bool isPaused)
        {
            // True means the app is going to the background, false that it has come back; an unset
            // handler is skipped.
            Action handler = isPaused ? onPause : onResume;
            if (handler != null)
            {
                handler();
            }
        }

        private void OnApplicationQuit()
        {
            if (onQuit != null)
            {
                onQuit();
            }
        }
    }
}
