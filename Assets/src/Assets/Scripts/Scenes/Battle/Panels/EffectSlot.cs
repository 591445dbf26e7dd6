/*
 * Fills one effect row with an icon and a rich-text line. The row comes either from an effect type
 * alone, using its translated name and description, or from a full effect record that adds an
 * optional battle description, an optional trigger description and an optional parenthesised
 * description on a new line.
 */
using Assets.Scripts.GameEntities.BattleEffects;
using StormTypes.BasicTypes.Battle.Effects;
using StormTypes.BasicTypes.Strings;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Battle.Panels
{
    public class EffectSlot : MonoBehaviour
    {
        [SerializeField] Image EffectIcon;
        [SerializeField] Text EffectDescription;
        [SerializeField] BattleEffectSprites sprites;
        public void ShowInfoFor(BattleEffectType effectType)
		{
            EffectIcon.sprite = sprites.GetEffectIcon(effectType);
            var description = Translations.GetBattleEffectDescription(effectType);
            // The bold tags are Unity rich text, so the name shows bold when rich text is enabled
            // on the Text.
            EffectDescription.text = string.Format("<b>{0}</b>: {1}", description.Name, description.Description);
        }
		public void ShowInfoFor(BattleEffectDto effect)
		{
			EffectIcon.sprite = sprites.GetEffectIcon(effect.EffectType);
			EffectDescription.text = string.Format("<b>{0}</b>", effect.Name);
			// Each optional part is appended only when present; e.g. name "Poison" with only
			// Description "2 turns" gives the bold name, then "(2 turns)" on a new line.
			if(!string.IsNullOrEmpty(effect.BattleDescription))
				{ EffectDescription.text += string.Format(" {0}", effect.BattleDescription); }
			if(effect.AttachedTrigger != null)
				{ EffectDescription.text += string.Format(" {0}", effect.AttachedTrigger.Description); }
			if (!string.IsNullOrEmpty(effect.Description))
				{ EffectDescription.text += string.Format("{0}({1})", System.Environment.NewLine, effect.Description); }
		}
    }
}
