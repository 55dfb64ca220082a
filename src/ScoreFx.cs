/*
 * Score popup entry: AnimateIn restarts FadeIn from time zero, and Kill destroys it after 0.1
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScoreFx : MonoBehaviour
{

    public RawImage Ico;
    public Text ValueText;
    public Text NameText;
    public Animator Animator;

    public void AnimateIn()
    {
        Animator.Play("FadeIn", 0, 0);
    }

    public void Kill()
    {
        Destroy(gameObject,0.1f);
    }
}
