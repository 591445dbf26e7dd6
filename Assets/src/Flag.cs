/*
 * Clickable flag: any pointer click on it opens the towns info window with no city given; Start
 * and Update are empty.
 */
using Assets.Scripts.Scenes.GroupCamp;
using Assets.Scripts.Scenes.Shared.Windows;
using UnityEngine;
using UnityEngine.EventSystems;


    public class Flag : MonoBehaviour, IPointerClickHandler
    {


        public void OnPointerClick(PointerEventData eventData)
        {
            ApiWindowManager.ShowTawnInfoWindow();
        }

        void Start()
        {

        }

        void Update()
        {

        }
    }
