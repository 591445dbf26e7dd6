/*
 * Modal window that describes a shop chest and lets the player buy it. Create instantiates the
 * prefab, and SetupFrom fills the coin, scroll, resource, fragment and price texts and the type
 * icon, then hides the sections whose amount is zero. For fragments it turns on one pivot for each
 * fragment the daily shop allows. BuyChest checks the player's mushrooms against the price, then
 * sends the buy request and closes.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.Shared.Windows.Shared;
using Assets.Scripts.Scenes.Shop;
using StormTypes.BasicTypes.Shop;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Shop;
using StormTypes.Messages.FromClient.Shop;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector pairing of an item fragment with the pivot object shown for it in the drop list.
/// </summary>
[System.Serializable]
public class ItemFragmentGameObject
{
    public StormTypes.BasicTypes.Resources.ItemFragment Fragment;
    public GameObject Pivot;
}

public class ChestInfoWindow : BasicWindow
{
    [SerializeField]
    protected List<ChestIcons> Icons;

    [SerializeField]
    protected Text TitleText;

    [SerializeField]
    protected Text Money;

    [SerializeField]
    protected Text Scrols;

    [SerializeField]
    protected Text Resources;

    [SerializeField]
    protected Text Fragments;

    [SerializeField]
    protected Text PriceText;

    [SerializeField]
    protected Image Icon;

    [SerializeField]
    protected GameObject DropList;

    [SerializeField]
    protected Animator DropListAnim;

    [SerializeField]
    protected VerticalLayoutGroup DropListVLG;

    [SerializeField]
    protected GameObject MoneyGO;

    [SerializeField]
    protected GameObject ScrolsGO;

    [SerializeField]
    protected GameObject MaterialsGO;

    [SerializeField]
    protected GameObject FragmentsGO;

    [SerializeField]
    protected List<ItemFragmentGameObject> FragmentsGameObject;

    /// <summary>
    /// Kept for BuyChest, which reads its price and type.
    /// </summary>
    protected Chest Model;

    public override bool IsModal
    {
        get
        {
            return true;
        }
    }

    public override bool ShowOneByOneRequired
    {
        get { return false; }
    }

    public static BasicWindow Create(Chest chest, string name)
    {
        var window = CreateWindow<ChestInfoWindow>(PrefabName.ChestInfoWindow);

        window.SetupFrom(chest, name);

        return window;
    }

    private void SetupFrom(Chest chest, string name)
    {
        Model = chest;

        TitleText.text = name;

        Money.text = chest.Coins.ToString();
        Scrols.text = chest.ScrolsAmount.ToString();
        Resources.text = chest.ResourceAmount.ToString();
        Fragments.text = chest.FragmentAmount.ToString();
        PriceText.text = chest.Price.ToString();

        // Icons needs an entry for every chest type that can be shown here.
        var chestIcon = Icons.Find(x => { return x.Type == chest.Type; });

        Icon.sprite = chestIcon.Icon;

        var allowedFragments = GameWorld.Instance.DayliShop.ShopDaily.AllowedFragments;

        // The coins section is never hidden here; only the resources, fragments and scrolls
        // sections depend on their amounts.
        if(chest.ResourceAmount == 0)
        {
            MaterialsGO.SetActive(false);
        }

        if(chest.FragmentAmount == 0)
        {
            FragmentsGO.SetActive(false);
        }
        else
        {
            // Pivots are only switched on, so fragments not in the allowed list keep whatever
            // state the prefab gave them. Each allowed fragment needs an entry in
            // FragmentsGameObject.
            foreach(var item in allowedFragments)
            {
                FragmentsGameObject.Find(x => { return x.Fragment == item; }).Pivot.SetActive(true);
            }
        }

        if(chest.ScrolsAmount == 0)
        {
            ScrolsGO.SetActive(false);
        }

    }

    public void BuyChest()
    {
        // Example: with 40 mushrooms and a price of 50 the dialog is shown and the window stays
        // open; with 50 or more the request goes out.
        if(GameWorld.Instance.Resources.Info.Mushrooms < Model.Price)
        {
            // The extra button's click action is empty.
            ApiWindowManager.ShowDialog(Translations.NotEnoughMushroomsGoToShopToBuy, ConfirmationButtons.Ok,
                           new ConfirmationButtonOption { ClickAction = () => { }, ButtonText = Translations.GoToMarket });

            return;
        }

        GameWorld.Instance.DayliShop.BuyResourceChest(BuyChestRequest.From(Model.Type));
        CloseWindow();
    }

    void OnEnable()
    {
    }
}
