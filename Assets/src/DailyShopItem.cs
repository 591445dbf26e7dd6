/*
 * One row of the daily shop, set up either for the day's item fragment offer from the shared daily
 * shop data or for a resource offer passed in as a DTO. In both cases a sold offer hides the buy
 * button and an unsold one wires it to the matching buy method. A purchase first checks that the
 * player has enough coins, then asks for confirmation, and only on Yes sends the buy request and
 * hides the button.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.Shared.Windows.Shared;
using StormTypes.BasicTypes.Resources;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Shop;
using StormTypes.Messages.FromClient.Shop;
using UnityEngine;
using UnityEngine.UI;

public class DailyShopItem : MonoBehaviour
{
    [SerializeField]
    protected Text TitleText;

    [SerializeField]
    protected Text AmounText;

    [SerializeField]
    protected Text PriceText;

    [SerializeField]
    protected Image IconImage;

    [SerializeField]
    protected Button BuyButton;

    [SerializeField]
    protected GameObject BuyButtonGameObject;

    /// <summary>
    /// Set by SetResoource and read by BuyResoource, so a row must be set up as a resource before
    /// that buy method runs.
    /// </summary>
    DailyShopItemDto ItemModel;

    public void SetFragment(Sprite icon)
    {
        var shortDto = GameWorld.Instance.DayliShop.ShopDaily;

        TitleText.text = shortDto.ShopDaily.DailyItemFragment.ToLocalizedString();

        AmounText.text = shortDto.ShopDaily.DailyFragmentCount.ToString();
        PriceText.text = shortDto.ShopDaily.DailyFragmentPrice.ToString();
        IconImage.sprite = icon;

        if (shortDto.ShopDaily.DailyFragmentSold)
        {
            BuyButtonGameObject.SetActive(false);
        }
        else
        {
            // A row set up before for a sold offer shows its buy button again.
            BuyButtonGameObject.SetActive(true);
            // Clearing first keeps repeated setups from stacking handlers, so one click sends one
            // purchase.
            BuyButton.onClick.RemoveAllListeners();
            BuyButton.onClick.AddListener(BuyFragment);
        }
    }

    /// <summary>
    /// Unlike SetFragment, this leaves the title and icon as they are.
    /// </summary>
    public void SetResoource(DailyShopItemDto dto)
    {
        ItemModel = dto;

        AmounText.text = ItemModel.Amount.ToString();
        PriceText.text = ItemModel.Price.ToString();

        if (dto.Sold)
        {
            BuyButtonGameObject.SetActive(false);
        }
        else
        {
            BuyButtonGameObject.SetActive(true);
            BuyButton.onClick.RemoveAllListeners();
            BuyButton.onClick.AddListener(BuyResoource);
        }
    }

    /// <summary>
    /// Only checks the balance and shows a dialog on a shortfall; no coins are taken here. Example:
    /// a price of 300 with 250 coins returns false.
    /// </summary>
    bool TryPay(int price)
    {
        if(!GameWorld.Instance.Resources.IsEnoughCoinsToPay(price))
        {
            ApiWindowManager.ShowDialog(Translations.NotEnoughGoldGoToShopToBuy, ConfirmationButtons.Ok,
                new ConfirmationButtonOption {ClickAction = () => { }, ButtonText = Translations.GoToMarket});

            return false;
        }

        return true;
    }

    public void BuyResoource()
    {
        if(!TryPay(ItemModel.Price))
        {
            return;
        }

        // The button is hidden right after the request call, and only when the player confirms.
        ApiWindowManager.ShowDialog(Translations.ConfirmExchangeRequest, ConfirmationButtons.YesNo,
             () =>
             {
                 GameWorld.Instance.DayliShop.BuyResource(BuyResourceRequest.From(ItemModel.Resource));
                 BuyButtonGameObject.SetActive(false);
             });
    }

    public void BuyFragment()
    {
        // Read again at click time, so the price and fragment come from the current daily data.
        var dto = GameWorld.Instance.DayliShop.ShopDaily;

        if (!TryPay(dto.ShopDaily.DailyFragmentPrice))
        {
            return;
        }

        ApiWindowManager.ShowDialog(Translations.ConfirmExchangeRequest, ConfirmationButtons.YesNo,
             () =>
             {
                 GameWorld.Instance.DayliShop.BuyResource(BuyResourceRequest.From(dto.ShopDaily.DailyItemFragment));
                 BuyButtonGameObject.SetActive(false);
             });
    }
}
