/*
 * Fills the sibling Text component once, at Start, with the localized string of the taunt chosen
 * in the inspector, after converting it to BattleTaunt.
 */
using StormTypes.Messages.Bidirectional.Battle;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Data.Prefabs.Battle.Taunts
{
	[RequireComponent(typeof(Text))]
	public class SetupTauntText : MonoBehaviour
	{
		[SerializeField] private BattleTauntLocalized attachedTaunt;

		void Start ()
		{
			GetComponent<Text>().text = ((BattleTaunt)attachedTaunt).ToLocalizedString();
		}
	}
}
