/*
 * Maps an item level to a sprite by array index and falls back to the first sprite when the level
 * is past the end: level 3 with five sprites gives element 3, and level 7 gives element 0.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.GroupCamp.InfoList
{
	public class ItemLevel : MonoBehaviour
	{
		[SerializeField]
		private Sprite[] itemLevelSprites;

		public Sprite GetItemSpriteByLevel(int level)
		{
			if (itemLevelSprites != null && itemLevelSprites.Length > level)
			{
				return itemLevelSprites[level];
			}

			return itemLevelSprites[0];
		}
	}
}
