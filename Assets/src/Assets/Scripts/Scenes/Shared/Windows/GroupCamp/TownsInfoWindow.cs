/*
 * Shows the town list window, scrolls it to one town and, when a destination is given, plays a
 * travel animation between two cities. Create moves the content panel to the chosen town's scrolH
 * with the animator switched off. Start then enables the animator and fires an UpTo or FallTo
 * trigger. Update disables the animator again after 40 frames in which the content panel did not
 * move. The parameterless Create scrolls to the player's current city and leaves cityTo unset.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.GroupCamp;
using Assets.Scripts.Scenes.Shared.Windows.GroupCamp;
using StormTypes.BasicTypes.Map;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows.GroupCamp
{
    public class TownsInfoWindow : BasicWindow
    {
        /// <summary>
        /// Per-town data, searched by City to find the scroll offset.
        /// </summary>
        public TownInfo[] townsList;
        public ScrollRect scrollRect;
        public RectTransform contentPanel;

        [SerializeField] public Animator animator;

        private Dictionary<WorldCity, TownSlot> townSlots = new Dictionary<WorldCity, TownSlot>();
        Vector3 lastPos = new Vector3(0, 0, 0);
        private WorldCity cityFrom;
        private WorldCity cityTo;
        private bool isStartAnim;
        /// <summary>
        /// Counts frames with an unchanged content position after the animation starts. Movement
        /// does not reset it, so the 40 frames need not be consecutive.
        /// </summary>
        private int animFrameNotMove;

        public TownsInfoWindow()
        {

        }

        public static BasicWindow Create(WorldCity cityFrom, WorldCity cityTo)
        {
            var wnd = CreateWindow<TownsInfoWindow>(PrefabName.TownsInfoWindow);
            wnd.animator.enabled = false;
            wnd.cityFrom = cityFrom;
            wnd.cityTo = cityTo;

            Debug.Log(string.Format("public void Create cityTo  {0}", wnd.cityTo.ToString()));
            // The scroll target is the origin city, not the destination. If no TownInfo matches,
            // the panel keeps its prefab position.
            TownInfo sel_city = wnd.townsList.ToList().FirstOrDefault(t => (t.City == wnd.cityFrom));
            // Pending canvas layout is applied before the panel is moved, so the position is set
            // on current layout.
            Canvas.ForceUpdateCanvases();
            if (sel_city != null)
            {
                Vector3 old_pos = wnd.contentPanel.localPosition;
                // Only y changes: the panel's local y becomes the town's scrolH, and x and z stay
                // as they were.
                wnd.contentPanel.localPosition = new Vector3(old_pos.x, sel_city.scrolH, old_pos.z);
            }

            return wnd;
        }

        public static BasicWindow Create()
        {
            var wnd = CreateWindow<TownsInfoWindow>(PrefabName.TownsInfoWindow);
            wnd.animator.enabled = false;
            TownInfo sel_city = wnd.townsList.ToList().FirstOrDefault(t => (t.City == GameWorld.Instance.WorldMap.Snapshot.CurrentCity));
            Canvas.ForceUpdateCanvases();
            if (sel_city != null)
            {
                Vector3 old_pos = wnd.contentPanel.localPosition;
                wnd.contentPanel.localPosition = new Vector3(old_pos.x, sel_city.scrolH, old_pos.z);
            }

            return wnd;
        }

        public void Update()
        {
            if (lastPos != contentPanel.localPosition)
            {
                lastPos = contentPanel.localPosition;
            }
            else
            {
                // The count stops rising at 40, so the animator is disabled only once.
                if (isStartAnim && animFrameNotMove < 40)
                {
                    animFrameNotMove++;
                    if (animFrameNotMove == 40)
                    {
                        animator.enabled = false;
                    }
                }
            }
        }

        public void Start()
        {
            Debug.Log(string.Format("public void Start cityTo  {0}", cityTo.ToString()));
            // A cityTo left at its default skips the travel animation and leaves the animator
            // disabled.
            if (cityTo != WorldCity.Invalid)
            {
                animator.enabled = true;
                string trigerName = string.Empty;
                // The direction follows the enum's numeric order. From 2 to 5 fires UpTo5, from 5
                // to 2 fires FallTo2, and equal cities take the FallTo branch.
                if (cityTo > cityFrom)
                {
                    trigerName = string.Format("UpTo{0}", (int)cityTo);
                }
                else
                {
                    trigerName = string.Format("FallTo{0}", (int)cityTo);
                }

                Debug.Log(string.Format("start triger {0} from city {1} ({3}), to city {2} ({4})", trigerName, cityFrom.ToString(), cityTo.ToString(), (int)cityFrom, (int)cityTo));
                animator.SetTrigger(trigerName);

                isStartAnim = true;
            }
        }

        /// <summary>
        /// Clicks outside the window do not close it; only the back button does.
        /// </summary>
        public override bool ClickOutsideMustCloseWindow { get { return false; } }
        public override bool ShowOneByOneRequired { get { return false; } }

        public void onBackClosePanelClick()
        {
            CloseWindow();
        }
    }
}
