/*
 * Short modal notice for a completed quest. Create fills in the title and description, and Start
 * schedules the object's destruction three seconds later. Update moves the notice to the end of
 * its sibling list every frame, so it draws above windows opened after it.
 */
using StormTypes.BasicTypes.Quests;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows.Quests
{
    public class DailyQuestCompleted : BasicWindow
    {
        [SerializeField] public Text QuestTitle;
        [SerializeField] public Text QuestDescription;
        [SerializeField] public GameObject AwardPivot;

        public override bool IsModal { get { return true; } }

        public static BasicWindow Create(QuestCompletedDto questInfoMessage)
        {
            var wnd = CreateWindow<DailyQuestCompleted>(PrefabName.DailyQuestCompleted);
            wnd.SetupFrom(questInfoMessage);

            return wnd;
        }

        void Start()
        {
            StartCoroutine(DeleteObject());
        }


        private void SetupFrom(QuestCompletedDto msg)
        {
            QuestTitle.text = msg.Title;
            QuestDescription.text = msg.Description;
        }

        void Update()
        {
            this.gameObject.transform.SetAsLastSibling();
        }

        IEnumerator DeleteObject()
        {
            // The object is destroyed directly, not through CloseWindow.
            yield return new WaitForSeconds(3);
            Destroy(this.gameObject);
        }
    }
}
