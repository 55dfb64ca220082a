/*
 * Exposes the strings of two TextMesh components as Text1 and Text2, reading and writing them
 * directly.
 */
using UnityEngine;

public class LandLayer : MonoBehaviour
{
    [SerializeField]
    private TextMesh text;
    [SerializeField]
    private TextMesh text2;

    public string Text1
    {
        get
        {
            return text.text;
        }
        set
        {
            text.text = value;
        }
    }

    public string Text2
    {
        get
        {
            return text2.text;
        }
        set
        {
            text2.text = value;
        }
    }
}
