/*
 * An internal callback that takes no arguments and returns an IEnumerator once the battle is
 * initialized.
 */
using System.Collections;

namespace Assets.Scripts.Scenes.Battle.Interfaces
{
    interface IPreBattleListener
    {
        IEnumerator OnBattleInitialized();
    }
}
