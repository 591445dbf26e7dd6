/*
 * One town in the town list. Awake uses the serialized city: it sets the title and turns on the
 * TakeHeroHere flag for TownCenter or for a town whose hero is among the player's units. It also
 * fills skillGroup with one SkillSlot per skill the town offers. SetupFrom can later switch the
 * city and redo the title and flag from the matching TownInfo, but the skill icons stay as Awake
 * built them. GoToWorldMap asks the StormApiWrapper on the object tagged GameWorld to load this
 * city's map.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.GroupCamp;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes.BasicTypes.Map;
using StormTypes.Entities.Characters;
using StormTypes.SharedFormulas.Skills;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class TownSlot : MonoBehaviour
{
    [SerializeField] public WorldCity city;

    [SerializeField] private Animator SlotAnimator;
    [SerializeField] private Text title;

    [SerializeField] private Image flagBigImage;
    [SerializeField] private Image flagSmallImage;
    [SerializeField] private Image townLogoBigImage;
    [SerializeField] private Image townLogoSmallImage;
    [SerializeField] private Image townImage;

    [SerializeField] private HorizontalLayoutGroup skillGroup;

    /// <summary>
    /// Hero tied to each town. A town missing from this table, other than TownCenter, never has the
    /// flag set to true.
    /// </summary>
    private static readonly Dictionary<WorldCity, StormCharacter> EachCityContainThisCharacter = new Dictionary<WorldCity, StormCharacter>()
    {
        {WorldCity.MoonWood, StormCharacter.Nehaliast },
        {WorldCity.KnightBarracks, StormCharacter.Donvar },
        {WorldCity.MagicCrossroad, StormCharacter.Abra },
        {WorldCity.TavernOrk, StormCharacter.Devrik },
        {WorldCity.BlackMage, StormCharacter.Timer },
        {WorldCity.Tournament, StormCharacter.Istarion },
    };

    public TownInfo[] townsInfo;

    public void SetupFrom(WorldCity city)
    {
        this.city = city;

        var townInfo = townsInfo.ToList().FirstOrDefault(t => (t.City == city));
        // If no TownInfo matches the city, only the city field changes.
        if (townInfo != null)
        {
            UpdateView(townInfo);
        }
    }

    private void UpdateView(TownInfo info)
    {
        title.text = info.City.ToString();

        // Marks the town as Awake does: TownCenter, or a hero town whose hero the player owns.
        StormCharacter hero;
        SlotAnimator.SetBool("TakeHeroHere", info.City == WorldCity.TownCenter || EachCityContainThisCharacter.TryGetValue(info.City, out hero)
            && GameWorld.Instance.Player.PlayerInfo.AvailableUnits.Any(t => t.Character == hero));
    }

    private void Awake()
    {
        title.text = city.ToString();

        var units = GameWorld.Instance.Player.PlayerInfo.AvailableUnits;

        if (EachCityContainThisCharacter.ContainsKey(city))
        {
            var hero = EachCityContainThisCharacter[city];
            var unit = units.FirstOrDefault(t => t.Character == hero);
            if (unit != null)
            {
                // The flag is only ever set to true here, so a town whose hero the player lacks
                // keeps the animator's default.
                SlotAnimator.SetBool("TakeHeroHere", true);
            }
        }
        else if(city == WorldCity.TownCenter)
        {
            SlotAnimator.SetBool("TakeHeroHere", true);
        }

        skillGroup.gameObject.DestroyAllChildrens();

        var list = SkillsSharedFormulas.GetSkillsFromCity(city);
        foreach (var item in list)
        {
            var slot = Assets.ThirdParty.Zenlenia.Unity.PrefabCache.PrefabList.InstantiateUsingPrefabName<SkillSlot>(PrefabName.SkillSlot, skillGroup.gameObject);

            slot.SetupFrom(item);
        }
    }

    public void GoToWorldMap()
    {
        GameObject gameObj = GameObject.FindGameObjectWithTag("GameWorld");

        // If no tagged object or no wrapper is found, the call does nothing.
        if (gameObj != null)
        {
            StormApiWrapper apiWrapper = gameObj.GetComponent<StormApiWrapper>();
            if (apiWrapper != null)
            {
                apiWrapper.LoatdMap(city);
            }
        }
    }
}
