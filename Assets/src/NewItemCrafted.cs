/*
 * A splash window announcing an upgraded item. Create builds it from its prefab and fills it with
 * the item's owner unit, icon, name and stats. Weapons show only the attack value, and any other
 * item type shows only the health value.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes;
using Assets.Scripts.Scenes.Shared.Extensions;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes.BasicTypes.Strings;
using StormTypes.Entities.Items;
using StormTypes.Entities.Units;
using UnityEngine;
using UnityEngine.UI;

public class NewItemCrafted : BasicWindow
{
    [SerializeField]
    public Text Title;
    [SerializeField]
    public Text TitleXp;
    [SerializeField]
    public Text TitleAr;
    [SerializeField]
    public GameObject PivotXp;
    [SerializeField]
    public GameObject PivotAr;
    [SerializeField]
    public GameObject UnitPlace;
    [SerializeField]
    private Image ItemIcon;

    public static NewItemCrafted Create(StormItem Item)
    {
        NewItemCrafted instance = CreateWindow<NewItemCrafted>(PrefabName.NewItemCrafted);
        instance.SetUp(Item);
        return instance;
    }

    public override bool ShowOneByOneRequired
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Any unit already under UnitPlace is destroyed before the owner is spawned, so the window
    /// shows a single unit.
    /// </summary>
    void SetUp(StormItem Item)
    {
        var shared_item = Item.ToSharedItem();

        UnitPlace.DestroyAllChildrens();
        GameUnit unit_to_show = GameField.SpawnUnit(shared_item.Owner, UnitPlace);

        ItemIcon.sprite = Item.ToIcon();
        TitleXp.text = shared_item.HealthBonus.ToString();
        TitleAr.text = shared_item.AttackRate.ToString();
        Title.text = Item.ToLocalizedName();

        // Exactly one pivot is active: PivotAr for a primary weapon, PivotXp for any other type.
        PivotXp.SetActive(shared_item.ItemType != ItemType.PrimaryWeapon);
        PivotAr.SetActive(shared_item.ItemType == ItemType.PrimaryWeapon);
    }

    protected override void OnClosing()
    {
        ApiWindowManager.HideOverley(false);
    }
}
