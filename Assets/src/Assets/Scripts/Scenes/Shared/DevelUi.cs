/*
 * A developer overlay drawn with Unity's immediate-mode GUI. When Visible is set, OnGUI draws a
 * box along the left edge with one button for each entry of a list built in Start, and clicking a
 * button runs its action. The entries hide the overlay, load the GroupCamp scene, or quit the
 * application.
 */
using Assets.ThirdParty.Zenlenia.Unity;
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Windows;
using Assets.Scripts.Scenes.Shared.Windows.Shared;

using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared
{
    /// <summary>
    /// When this component is added, Unity also adds a StormApiWrapper to the object if it has
    /// none.
    /// </summary>
    [RequireComponent(typeof(StormApiWrapper))]
    public class DevelUi : MonoBehaviour
    {
        public bool Visible;
        public int MaxButtonHeight = 150;
        public int MaxDevelUiWidth = 150;
        public int ButtonMarginSpace = 10;
        List<DevelButtonInfo> buttonList;
        public void Start()
        {
            buttonList = new List<DevelButtonInfo>(){
                new DevelButtonInfo(){ Title = "Hide", Action = () => {
                        Visible = false;
                }},
                new DevelButtonInfo(){ Title = "GroupCamp", Action = () => {
                    SceneManager.LoadScene("GroupCamp");
                }},

                new DevelButtonInfo(){ Title = "Quit", Action = () => {
                    Application.Quit();
                }}
            };
        }

        private void OnGUI()
        {
            if (Visible) {
                GUI.Box(new Rect(5, 5, MaxDevelUiWidth, Screen.height - ButtonMarginSpace), "Dev Tools");
                // The screen height is split among the buttons, minus three margins for each, and
                // capped at MaxButtonHeight. Example: a 1080-pixel screen with three buttons and a
                // margin of 10 gives 360 - 20 - 10 = 330, capped to 150.
                int buttonHeight = Screen.height / buttonList.Count - ButtonMarginSpace * 2 - ButtonMarginSpace;
                if (buttonHeight > MaxButtonHeight) {
                    buttonHeight = MaxButtonHeight;
                }


                int offset = 0;
                foreach (var button in buttonList) {
                    int axisY = 50;
                    int axisX = 10;
                    if (GUI.Button(
                        new Rect(axisX, axisY + offset, MaxDevelUiWidth - ButtonMarginSpace - axisX, buttonHeight),
                        button.Title)) {

                        button.Action();
                    }

                    // Each button starts one height plus one margin below the previous one,
                    // counting from y 50. With the capped 150, the buttons sit at 50, 210 and 370.
                    offset += buttonHeight + ButtonMarginSpace;
                }
            }
        }


        /// <summary>
        /// One overlay entry: the button label and the action run when that button is clicked.
        /// </summary>
        public class DevelButtonInfo
        {
            public string Title;
            public Action Action;
        }
    }
}
