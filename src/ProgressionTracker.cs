/*
 * Keeps a UI element pinned on screen beside a world-space target and shows best and current depth
 * with an " m" suffix. SetViewTo picks one of two side layouts and starts tracking, Disable stops
 * it, and Update reprojects the target each frame while active.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressionTracker : MonoBehaviour {

    [SerializeField]
    private Transform target;

    [SerializeField]
    private RectTransform rect;

    [SerializeField]
    private Text bestText;

    [SerializeField]
    private Text activeText;

    [SerializeField]
    private Canvas uiCanvas;

    [SerializeField]
    private Transform[] lines; 

    [SerializeField]
    private Vector3[] offsets; 

    [SerializeField]
    private Animator animator;

    public int BestDepth
    {
        set
        {
            this.bestText.text = value + " m";
        }
    }

    public int Depth
    {
        set
        {
            this.activeText.text = value + " m";
        }
    }

    Vector2 outPos;
    Vector3 calcPos;
    int index;
    bool isActive;


    public void SetViewTo(int side)
    {
        isActive = true;
        index = side;
        lines[index].gameObject.SetActive(true);
        // (index+1)%2 picks the other line, so side must be 0 or 1.
        lines[(index+1)%2].gameObject.SetActive(false);
        transform.gameObject.SetActive(true);
    }

    public void Disable()
    {
        isActive = false;
        transform.gameObject.SetActive(false);
    }

    private void Update()
    {
        if (!isActive)
            return;

        this.calcPos = GAME.CAMERA_CONTROL.Camera.WorldToScreenPoint(this.target.position);
        // Offsets are screen fractions; an x offset of 0.1 on a 1080-wide screen shifts 108 pixels
        // right.
        this.calcPos.x += Screen.width * offsets[index].x;
        this.calcPos.y += Screen.height * offsets[index].y;
        this.calcPos.z = 0;
        // Converts the shifted screen point into canvas-local coordinates through the canvas
        // camera.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(this.uiCanvas.transform as RectTransform, Vector2.Scale(calcPos, new Vector2(1.0f, 1.0f)), this.uiCanvas.worldCamera, out this.outPos);
        this.rect.anchoredPosition = this.outPos;



    }
}
