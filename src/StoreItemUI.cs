/*
 * Displays one store item's icon, name, description and price, swaps the price for an owned mark
 * once bought, and passes its stored index to OnInteract when Interact is called.
 */
using System;
using QuadaNia.UI.Interactions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One item of the store; its button hands the item's store index to OnInteract.
/// </summary>
public class StoreItemUI : MonoBehaviour
{
    public Action<int> OnInteract;

    [SerializeField]
    private Image icon;
    [SerializeField]
    private FormattedText priceText;
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text descriptionText;
    [SerializeField]
    private Transform ownedMark;

    private int index;

    public RectTransform Rect
    {
        get { return transform as RectTransform; }
    }

    public string Name
    {
        set { nameText.text = value; }
    }

    public string Description
    {
        set { descriptionText.text = value; }
    }

    public void Load(int index, long price, bool purchased, Sprite icon)
    {
        this.index = index;
        this.icon.sprite = icon;
        priceText.SetValue(price);
        // Exactly one of the price and the owned mark is shown, chosen by purchased.
        priceText.gameObject.SetActive(!purchased);
        ownedMark.gameObject.SetActive(purchased);
    }

    public void MarkAsPurchased()
    {
        priceText.gameObject.SetActive(false);
        ownedMark.gameObject.SetActive(true);
    }

    public void Interact()
    {
        // OnInteract must be set before Interact runs, since invoking a null delegate throws.
        OnInteract(index);
    }
}
