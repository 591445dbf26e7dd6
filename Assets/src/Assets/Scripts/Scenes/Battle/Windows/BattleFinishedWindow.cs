/*
 * Base class for the end-of-battle windows. From chooses the win or loss prefab, creates it as a
 * BattleFinishedWindow and calls the virtual SetupFrom, which subclasses extend. The base setup
 * shows the rating change. After a win, if an animator is set and the world map has an active
 * point in the BattleWonStep state, it sets the animator's "DropChest" flag. The first click on
 * the window resumes API events; later clicks do nothing.
 */
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.ThirdParty.Zenlenia.Unity;
using StormApi;
using StormTypes.BasicTypes.Battle;
using StormTypes.BasicTypes.WorldMap;
using StormTypes.Entities.SkillShared;
using StormTypes.Messages.FromServer.Battle;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Battle.Windows
{
    public abstract class BattleFinishedWindow : BasicWindow
    {
        [SerializeField] private Text Rank;


        [SerializeField] public Animator animator;


        /// <summary>
        /// Ensures ResumeApiEvents runs at most once per window, however many clicks arrive.
        /// </summary>
        private bool resumed;

        protected BattleFinishedWindow()
        {
        }


        /// <summary>
        /// Only the Loose conclusion opens the loss prefab; every other conclusion opens the win
        /// window.
        /// </summary>
        public static BasicWindow From(BattleFinishedMessage bfi)
        {
            var prefab = PrefabName.WinWindow;

            if (bfi.Conclusion == BattleConclusion.Loose)
            {
                prefab = PrefabName.LooseWindow;
            }

            // The prefab's window component must derive from BattleFinishedWindow, so the subclass
            // override of SetupFrom is the one that runs.
            var win = CreateWindow<BattleFinishedWindow>(prefab);

            win.SetupFrom(bfi);

            return win;
        }

        protected virtual void SetupFrom(BattleFinishedMessage bfi)
        {
            Rank.text = TextFormatter.ToStringQuantity(bfi.RatingDelta);


            var worldMap = GameWorld.Instance.WorldMap;

            // Uses Unity's object-to-bool check, so windows with no animator assigned skip the
            // chest lookup entirely.
            if (bfi.Conclusion == BattleConclusion.Win && animator)
            {
                var activePoints = worldMap.CurrentActivePoints().ToList();

                var chest = activePoints.FirstOrDefault(p => p.State == WorldPointState.BattleWonStep);

                if (chest != null)
                {
                    animator.SetBool("DropChest", true);
                }
            }
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            if (resumed)
                return;
            resumed = true;
            StormApiWrapper.ResumeApiEvents();
        }
    }
}
