// Stand-in for UnityEngine.MonoBehaviour: a script that PlayerLoop drives and that runs coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken;
        internal bool Started;
        private List<IEnumerator> coroutines = new List<IEnumerator>();

        /// <summary>
        /// Runs the routine up to its first yield now, and on from there each frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add(routine);
            }
        }

        internal void StepCoroutines(float deltaTime)
        {
            if (!gameObject.activeInHierarchy)
            {
                coroutines.Clear();
                return;
            }
            foreach (IEnumerator routine in coroutines.ToArray())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                if (wait != null)
                {
                    wait.Seconds -= deltaTime;
                    if (wait.Seconds > 0f)
                    {
                        continue;
                    }
                }
                if (!routine.MoveNext())
                {
                    coroutines.Remove(routine);
                }
            }
        }
    }
}
