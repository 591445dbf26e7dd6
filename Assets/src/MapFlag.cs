/*
 * Map marker that, when clicked, logs its city and opens the world-map town info window for it;
 * the city is IntroCamp unless set in the inspector.
 */
using Assets.Scripts.Scenes.Shared.Windows;
using StormTypes.BasicTypes.Map;
using UnityEngine;
using UnityEngine.EventSystems;

  
public class MapFlag : MonoBehaviour, IPointerClickHandler {

    [SerializeField]
    public WorldCity city= WorldCity.IntroCamp;

    public void OnPointerClick(PointerEventData eventData)
    {

        Debug.Log( $"OnPointerClick {city}");

        ApiWindowManager.ShowMapTownInfo(city);
    }

}
