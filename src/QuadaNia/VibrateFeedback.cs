/*
 * Offers one shared instance whose Trigger vibrates the device once, whatever feedback type is
 * passed.
 */
using UnityEngine;

namespace QuadaNia
{
    /// <summary>
    /// Haptic feedback through the device's vibration.
    /// </summary>
    public class VibrateFeedback
    {
        public enum FeedbackType
        {
            ImpactMedium,
            ImpactHeavy
        }

        public static VibrateFeedback Instance = new VibrateFeedback();

        public void Trigger(FeedbackType type)
        {
            Handheld.Vibrate();
        }
    }
}
