/*
 * Window that holds the quests and achievements panels and switches between them with one animator
 * bool. Create resets the bool to false, and onBtnClickParam sets AchivementsPanelOpen to the
 * value the button passes. The back button closes the window, and outside clicks do not.
 */
using Assets.Scripts.GameEntities;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows.Quests
{
    public class QuestAndAchivementsWindow : BasicWindow
    {
        [SerializeField] private Animator animator;
        const string AchivementsPanelOpen = "AchivementsPanelOpen";

        public QuestAndAchivementsWindow()
        {
        }

        public static BasicWindow Create()
        {
            var wnd = CreateWindow<QuestAndAchivementsWindow>(PrefabName.DailyQuestWindow);
            wnd.animator.SetBool(AchivementsPanelOpen, false);

            return wnd;
        }

        public override bool ClickOutsideMustCloseWindow { get { return false; } }
        public override bool ShowOneByOneRequired { get { return false; } }

        public void onBackClosePanelClick()
        {
            CloseWindow();
        }

        public void onBtnClickParam(bool tab)
        { 
            animator.SetBool(AchivementsPanelOpen, tab);
        }
    }
}
