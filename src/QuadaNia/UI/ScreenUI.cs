using UnityEngine;

namespace QuadaNia.UI
{
    /// <summary>
    /// A screen of the interface: Show and Hide play its clips, Disable turns it off at once.
    /// </summary>
    public class ScreenUI : MonoBehaviour
    {
        [SerializeField]
        protected Animator theAnimator;

        public virtual void Initialize()
        {
        }

        public virtual void Show()
        {
            gameObject.SetActive(true);
            theAnimator.Play("Show", 0, 0f);
        }

        public virtual void Hide()
        {
            theAnimator.Play("Hide", 0, 0f);
            gameObject.SetActive(false);
        }

        public virtual void Disable()
        {
            gameObject.SetActive(false);
        }
    }
}
