/*
 * Maps a unit, a character or a game entity id to its face sprite. Each overload turns its input
 * into a string, looks up the GameUnit stored under that string through PrefabList, and returns
 * that unit's UnitIcon.
 */
using Assets.Scripts.GameEntities;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using StormTypes.BasicTypes;
using StormTypes.Entities.Characters;
using StormTypes.Entities.Units;
using UnityEngine;

namespace Assets.Scripts.Scenes.Shared.Extensions
{
	public static class GameUnitExtensions
	{
		public static Sprite ToUnitFace(this StormUnitDto unit)
		{
			return ToUnitFace(unit.Character);
		}

		public static Sprite ToUnitFace(this StormCharacter id)
		{
			return ToUnitFace(id.ToString());
		}

		public static Sprite ToUnitFace(GameEntityId id)
		{
			return ToUnitFace(id.ToString());
		}

		private static Sprite ToUnitFace(string id)
		{
			var result = PrefabList.LoadUsingGameId<GameUnit>(id);
			return result.UnitIcon;
		}

	}
}
