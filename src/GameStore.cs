using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lays out shop items in rows or columns, with a heading per currency group.
/// </summary>
public class GameStore : MonoBehaviour
{
    #region Public Variables
    [HideInInspector]
    public List<StoreItemUI> StoreItems;
    #endregion

    #region Private Variables
    [SerializeField]
    private StoreItemUI sampleItem;             // 상점아이템 복제용

    [SerializeField]
    private RectTransform itemParent;           // 상점 아이템 들이 속해질 Parent Rect

    /// <summary>
    /// Items per row in H order, or per column otherwise; must be at least 1.
    /// </summary>
    [SerializeField]
    private int stack = 3;                      // 열의 개수

    [SerializeField]
    private OrderType order;                    // 상점 아이템 순서 (Vertical or Horizontal)

    [SerializeField]
    private Vector2 startPos;                   // 상점 아이템 시작 위치

    [SerializeField]
    private Vector2 posRate;                    // 상점 아이템 위치 변화량

    [SerializeField]
    private Vector2 sizeRate;                   // 상점 Parent 크기 변화량

    [SerializeField]
    private List<Text> titleTexts;              // 상점 제목 텍스트

    [SerializeField]
    private Animator animator;                  // 상점 애니메이터

    [SerializeField]
    private string showClip;                    // 보여주기 애니메이션

    [SerializeField]
    private string hideClip;                    // 숨기기 애니메이션

    private List<string> titles;                // 상점 타이틀 리스트

    private bool isActive;
    #endregion

    #region Public Functions
    /// <summary>
    /// 상점 초기화
    /// </summary>
    /// <param name="itemTitles"></param>
    public void Initialize(List<string> itemTitles)
    {
        StoreItems = new List<StoreItemUI>();

        titles = itemTitles;
    }

    /// <summary>
    /// 상점 보여주기
    /// </summary>
    public void Show()
    {
        if (!isActive)
        {
            isActive = true;
            gameObject.SetActive(true);
            // Restarts the show animation from its first frame.
            animator.Play(showClip, 0, 0f);
        }
    }

    /// <summary>
    /// 상점숨기기
    /// </summary>
    public void Hide()
    {
        if (isActive)
        {
            isActive = false;
            // Leaves the object active so the hide animation can play; Dissmiss deactivates it.
            animator.Play(hideClip, 0, 0f);
        }
    }

    /// <summary>
    /// 상점 비활성화
    /// </summary>
    public void Dissmiss()
    {
        isActive = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 상점 아이템 적재
    /// </summary>
    /// <param name="itemlist"></param>
    /// <param name="purchaseList"></param>
    /// <param name="iconlist"></param>
    /// <param name="purchaseCallback"></param>
    public void Load(List<GameItem> itemlist, List<int> purchaseList, List<Sprite> iconlist, Action<int> purchaseCallback)
    {
        // itemlist must be non-empty and sorted by currency; each change consumes the next title
        // and title text, so those lists need one entry per group.
        CurrencyType previousType = itemlist[0].Currency;
        Vector2 startPos2 = startPos;
        int stackIndex = 0;
        int titleIndex = 0;

        // Headings sit at x 0 while items start at startPos.x.
        startPos2.x = 0f;

        titleTexts[titleIndex].text = titles[titleIndex];
        titleTexts[titleIndex].rectTransform.anchoredPosition = startPos2;

        // Each heading or new row or column grows the parent by sizeRate.
        itemParent.sizeDelta += sizeRate;

        startPos2.y += posRate.y;
        // Where the group's items start; V order starts each new column here.
        float groupY = startPos2.y;

        startPos2.x = startPos.x;

        for (int i = 0; i < itemlist.Count; i++)
        {
            if (previousType != itemlist[i].Currency)
            {
                titleIndex++;
                // The heading goes below the group: below a partly filled row of H order, or
                // below the full first column of V order once it has wrapped.
                if (order == OrderType.H && stackIndex > 0)
                {
                    startPos2.y += posRate.y;
                    itemParent.sizeDelta += sizeRate;
                }
                else if (order == OrderType.V && startPos2.x != startPos.x)
                {
                    startPos2.y = groupY + posRate.y * stack;
                }
                startPos2.x = 0f;
                previousType = itemlist[i].Currency;

                titleTexts[titleIndex].text = titles[titleIndex];
                titleTexts[titleIndex].rectTransform.anchoredPosition = startPos2;

                itemParent.sizeDelta += sizeRate;

                startPos2.y += posRate.y;
                groupY = startPos2.y;
                startPos2.x = startPos.x;

                // Each currency group starts a fresh row or column count.
                stackIndex = 0;
            }

            StoreItemUI store = Instantiate(sampleItem);

            store.transform.parent = itemParent;
            // Reset after reparenting so the prefab's own transform does not carry over.
            store.transform.localPosition = Vector3.zero;
            store.transform.localScale = Vector3.one;

            store.Rect.anchoredPosition = startPos2;

            // The store index i is passed, not the item ID, so SetPurhchaseItem must be called
            // with that index.
            store.Load(i, itemlist[i].Price, purchaseList.Contains(itemlist[i].ID), iconlist[itemlist[i].UIID]);
            store.OnInteract = purchaseCallback;
            store.Name = itemlist[i].Name;
            store.Description = itemlist[i].Desc;
            StoreItems.Add(store);

            stackIndex++;
            // H fills left to right and wraps to a new row; for example stack 3 puts items 0 to 2
            // on one row and item 3 below.
            if (order == OrderType.H)
            {
                startPos2.x += posRate.x;
                if (stackIndex >= stack)
                {
                    stackIndex = 0;

                    startPos2.x = startPos.x;
                    startPos2.y += posRate.y;

                    itemParent.sizeDelta += sizeRate;
                }
            }
            else
            {
                startPos2.y += posRate.y;
                if (stackIndex >= stack)
                {
                    stackIndex = 0;

                    // Vertical order wraps back to the current group's first item line.
                    startPos2.y = groupY;
                    startPos2.x += posRate.x;

                    itemParent.sizeDelta += sizeRate;
                }
            }
        }
        // The last row of H order, when partly filled, also grows the parent.
        if (order == OrderType.H && stackIndex > 0)
        {
            itemParent.sizeDelta += sizeRate;
        }
    }

    /// <summary>
    /// 아이템을 구매한 상태로 바꾸기
    /// </summary>
    /// <param name="index"></param>
    public void SetPurhchaseItem(int index)
    {
        StoreItems[index].MarkAsPurchased();
    }
    #endregion
}
