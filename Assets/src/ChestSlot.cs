/*
 * Shop slot for one chest type that opens the chest info window, reusing its own title text as the
 * window's title.
 */
using Assets.Scripts.Scenes.Shared.Windows;
using StormTypes.BasicTypes.Shop;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Shop;
using StormTypes.Messages.FromClient.Shop;
using UnityEngine;
using UnityEngine.UI;

public class ChestSlot : MonoBehaviour
{

    [SerializeField]
    protected ChestType CurenType;

    [SerializeField]
    protected Text TitleText;

    public void ShowInfoWnd()
    {
        // The chest data comes from ChestSharedBlock, looked up by the configured type.
        ApiWindowManager.ShowWindow(ChestInfoWindow.Create(ChestSharedBlock.GetChest(CurenType), TitleText.text));
    }
}
