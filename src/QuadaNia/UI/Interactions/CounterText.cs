/*
 * Shows a number through a FormattedText: SetValue jumps straight to it, while CountTo sets a
 * target that Update moves toward each frame at a speed chosen so the whole gap closes in half a
 * second.
 */
using UnityEngine;

namespace QuadaNia.UI.Interactions
{
    /// <summary>
    /// A number label that counts up or down to a new value over half a second.
    /// </summary>
    public class CounterText : MonoBehaviour
    {
        [SerializeField]
        private FormattedText text;

        private const float duration = 0.5f;
        private double value;
        private long target;
        private double speed;

        public void SetValue(long newValue)
        {
            value = newValue;
            target = newValue;
            text.SetValue(newValue);
        }

        public void CountTo(long newValue)
        {
            target = newValue;
            // Counting from 100 to 600 gives 1000 per second; a CountTo made mid-count measures
            // the gap from the current value.
            speed = System.Math.Abs(target - value) / duration;
        }

        private void Update()
        {
            if (value != target)
            {
                double step = speed * Time.deltaTime;
                value = System.Math.Abs(target - value) <= step ? target : value + System.Math.Sign(target - value) * step;
                text.SetValue((long)value);
            }
        }
    }
}
