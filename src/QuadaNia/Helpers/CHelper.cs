/*
 * Holds a byte-array shuffle driven by Unity's Random.
 */
using UnityEngine;

namespace QuadaNia.Helpers
{
    public static class CHelper
    {
        /// <summary>
        /// Shuffles the array in place (Fisher-Yates).
        /// </summary>
        public static void Shuffle(byte[] array)
        {
            for (int i = array.Length - 1; i > 0; i--)
            {
                // The int form of Random.Range excludes its max, so i + 1 lets j equal i; for
                // example, i 3 draws from 0 to 3.
                int j = Random.Range(0, i + 1);
                byte swap = array[i];
                array[i] = array[j];
                array[j] = swap;
            }
        }
    }
}
