/*
 * Loss variant of the end-of-battle window; it adds an inspector-assignable UnityEvent to the
 * shared base behavior.
 */
using UnityEngine.Events;

namespace Assets.Scripts.Scenes.Battle.Windows
{
    public class BattleLooseWindow : BattleFinishedWindow
    {
        public UnityEvent OnPlayerLooseMatch;
    }
}
