/*
 * Popup window subclass that adds only an image reference for a level.
 */
using UnityEngine;
using UnityEngine.UI;
using QuadaNia.UI;
using QuadaNia;

public class LevelPopup : PopupWindow {

    public Image LevelImage;

}
