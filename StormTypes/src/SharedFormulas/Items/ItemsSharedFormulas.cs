/*
 * Shared constants giving the lowest and highest item level, 0 and 4.
 */
namespace StormTypes.SharedFormulas.Items {
	public static class ItemsSharedFormulas {
		public const int ItemMinPossibleLevel = 0;
		public const int ItemMaxPossibleLevel = 4;
	}
}
