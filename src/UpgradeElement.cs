/*
 * Displays one upgrade entry: Status wraps a value in PreStr and EndStr, Price forwards to the
 * formatted price text, and SetBgColor tints the background.
 */
using UnityEngine;
using UnityEngine.UI;
using QuadaNia.UI.Interactions;

public class UpgradeElement : MonoBehaviour {

    public string PreStr;
    public string EndStr;

    [SerializeField]
    private Text statText;
    [SerializeField]
    private FormattedText priceText;
    [SerializeField]
    private Image bgImage;

    public Button Button;

    [SerializeField]
    private Image bonusImage;
    [SerializeField]
    private Image lightImage;

    public bool HasBonus;

    /// <summary>
    /// Bonus mode shows the bonus and light images, hides the price and enables the button; turning
    /// it off reverses all four, leaving the button non-interactable.
    /// </summary>
    public void SetBonus(bool isActive)
    {
        HasBonus = isActive;
        bonusImage.gameObject.SetActive(isActive);
        lightImage.gameObject.SetActive(isActive);
        priceText.gameObject.SetActive(!isActive);
        Button.interactable = isActive;
        // Scales are reset to one on every call.
        bonusImage.transform.localScale = Vector3.one;
        lightImage.transform.localScale = Vector3.one;
    }


    public long Price
    {
        set { this.priceText.SetValue(value); }
    }

    public string Status
    {
        set { this.statText.text = PreStr + value + EndStr; }
    }

    public void SetBgColor(Color color)
    {
        bgImage.color = color;   
    }

}
