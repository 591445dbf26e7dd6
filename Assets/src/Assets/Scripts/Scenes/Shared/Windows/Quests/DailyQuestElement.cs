/*
 * One row of the daily quest list, filled by DailyQuestsWindow from a QuestInfoDto.
 */
using Assets.Scripts.GameEntities;
using StormTypes.BasicTypes.Quests;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows.Quests
{
    public class DailyQuestElement : MonoBehaviour
    {
        [SerializeField] public Text QuestTitle;
        [SerializeField] public Text ProgressValue;
        [SerializeField] public Text QuestDescription;

        [SerializeField] public GameObject AwardPivot;
        [SerializeField] public GameObject CompletedPivot;

        public void SetupFrom(QuestInfoDto block)
        {
            // The completed marker follows the quest's Completed flag, and progress is shown as
            // its plain ToString value.
            CompletedPivot.SetActive(block.Completed);

            QuestTitle.text = block.Title;
            QuestDescription.text = block.Description;
            ProgressValue.text = block.Progress.ToString();
        }
    }
}
