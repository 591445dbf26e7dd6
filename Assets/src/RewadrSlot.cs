/*
 * Fills a reward slot's text and icon image from the given title and sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewadrSlot : MonoBehaviour
{


    [SerializeField] Text CountText;
    [SerializeField] Image Icon;

    public void SetupFrom(string title, Sprite icon)
    {
        CountText.text = title;
        Icon.sprite = icon;
    }


}
