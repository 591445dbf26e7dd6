/*
 * Shared world map constants: 5 points per city and 4 active points at most.
 */
namespace StormTypes.SharedFormulas.WorldMap {
	public static class WorldPointValues {
		public const int PointsPerCity = 5;
		public const int MaxActivePoints = 4;
	}
}
