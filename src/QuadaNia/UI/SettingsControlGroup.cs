using UnityEngine;

namespace QuadaNia.UI
{
    /// <summary>
    /// The settings panel.
    /// </summary>
    public class SettingsControlGroup : MonoBehaviour
    {
        public void CloseSettings()
        {
            gameObject.SetActive(false);
        }
    }
}
