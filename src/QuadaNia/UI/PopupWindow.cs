using UnityEngine;
using QuadaNia.UI.Interactions;

namespace QuadaNia.UI
{
    /// <summary>
    /// A popup that shows and hides itself, with an optional value label.
    /// </summary>
    public class PopupWindow : MonoBehaviour
    {
        [SerializeField]
        private FormattedText valueText;

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Show(int value)
        {
            SetValue(value);
            Show();
        }

        public void SetValue(int value)
        {
            valueText.SetValue(value);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
