/*
 * Fills questsPivot with one DailyQuestElement for each active quest in GameWorld when the object
 * starts.
 */
using Assets.Scripts.GameEntities;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes.BasicTypes.Quests;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows.Quests
{
    public class DailyQuestsWindow : MonoBehaviour
    {
        [SerializeField] private GameObject questsPivot;

        void Start()
        {
            ReloadActiveQuests();
        }

        private void ReloadActiveQuests()
        {
            // Old rows are removed first. The list is built only once, in Start, and does not
            // follow later quest changes.
            questsPivot.DestroyAllChildrens();

            foreach (var elem in GameWorld.Instance.Quests.ActiveQuests.QuestList)
            {
                var slot = Assets.ThirdParty.Zenlenia.Unity.PrefabCache.PrefabList.InstantiateUsingPrefabName<DailyQuestElement>(PrefabName.DailyQuestElement, questsPivot);
                slot.SetupFrom(elem);
            }
        }
    }
}
