/*
 * Switches an Image between an enabled and a disabled tint, and swaps its sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class GradeIconLogic : MonoBehaviour
{
    public Color DisabledColor;
    public Color EnabledColor;

    /// <summary>
    /// Unity calls Reset when the component is added or reset in the editor, so the enabled color
    /// defaults to the image's current color.
    /// </summary>
    void Reset()
    {
        EnabledColor = GetComponent<Image>().color;
    }

    public void SetCurrentGradeSprite(Sprite sprite)
    {
        GetComponent<Image>().sprite = sprite;
    }

    public void Highlight(bool isOn)
    {
        var image = GetComponent<Image>();
        image.color = isOn ? EnabledColor : DisabledColor;
    }
}
