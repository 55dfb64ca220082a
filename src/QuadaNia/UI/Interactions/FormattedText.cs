using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace QuadaNia.UI.Interactions
{
    /// <summary>
    /// A number label with thousands separators, e.g. 12,500.
    /// </summary>
    public class FormattedText : MonoBehaviour
    {
        [SerializeField]
        private Text text;

        public void SetValue(long value)
        {
            text.text = value.ToString("#,0", CultureInfo.InvariantCulture);
        }
    }
}
