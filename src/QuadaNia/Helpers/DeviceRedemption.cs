using UnityEngine;

namespace QuadaNia.Helpers
{
    /// <summary>
    /// Fits the interface and the camera to screens taller than 16:9.
    /// </summary>
    public class DeviceRedemption : MonoBehaviour
    {
        [SerializeField]
        private RectTransform topPanel;
        [SerializeField]
        private Camera cam;
        [SerializeField]
        private float notchOffset = 80f;

        private float extraHeight
        {
            get { return (float)Screen.height / Screen.width / (16f / 9f); }
        }

        /// <summary>
        /// Moves the top panel down, clear of a notch.
        /// </summary>
        public void RedeemUI()
        {
            if (extraHeight > 1.01f)
            {
                topPanel.anchoredPosition -= new Vector2(0f, notchOffset);
            }
        }

        /// <summary>
        /// Widens the view so the three lanes stay on a taller screen.
        /// </summary>
        public void RedeemCamera()
        {
            if (extraHeight > 1.01f)
            {
                cam.fieldOfView *= extraHeight;
            }
        }
    }
}
