/*
 * A window that shows the info slot for one world city. Create activates the first slot whose City
 * matches. If there is no match, the window opens with no slot activated. Clicking outside does
 * not close it, and the back button does.
 */
using System.Linq;
using StormTypes.BasicTypes.Map;
using Assets.Scripts.Scenes.Shared.Windows;

public class WorldMapTownInoWindow : BasicWindow
{
    public TownInfoSlots[] towns;
	
    public static BasicWindow Create(WorldCity city)
    {
        var window = CreateWindow<WorldMapTownInoWindow>(PrefabName.WorldMapTownInoWindow);
        // Slots are not deactivated here, so the prefab's slots are expected to start inactive for
        // only one to show.
        var town = window.towns.ToList().FirstOrDefault(t => t.City == city);
        if(town != null)
        {
            town.TownSlot.SetActive(true);
        }
        return window;
    }

    public override bool ClickOutsideMustCloseWindow
    {
        get { return false; }
    }

    public override bool ShowOneByOneRequired
    {
        get { return false; }
    }

    public void onBackClosePanelClick()
    {
        CloseWindow();
    }
}
