/*
 * Marks a tappable object linked to an ore and a block. Touching a Drill-tagged collider, or
 * calling DisableAndOther, hides it and its linked Another object. The link is then dropped, so
 * the linked object is hidden only once.
 */
using UnityEngine;

public class Interact3DObject : MonoBehaviour
{
    public Ore RelativeOre;
    public Block RelativeBlock;
    public Transform Another;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Drill")
        {
            transform.gameObject.SetActive(false);
            DisableAndOther();
        }
    }

    public void DisableAndOther()
    {
        gameObject.SetActive(false);
        if (Another != null)
        {
            Another.gameObject.SetActive(false);
            Another = null;
        }
    }
}
