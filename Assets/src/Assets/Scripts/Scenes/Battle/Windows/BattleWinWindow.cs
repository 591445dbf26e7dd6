/*
 * Win variant of the end-of-battle window that also shows the coin change, written before the base
 * setup fills in the rating and chest state.
 */
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Battle.Windows
{
    public class BattleWinWindow : BattleFinishedWindow
    {
        public Text CoinsAmmount;

        protected override void SetupFrom(StormTypes.Messages.FromServer.Battle.BattleFinishedMessage bfi)
        {
            CoinsAmmount.text = bfi.CoinsDelta.ToString();
            base.SetupFrom(bfi);
        }
    }
}
