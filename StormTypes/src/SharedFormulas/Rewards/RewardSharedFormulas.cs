/*
 * Holds one shared constant, a daily limit of 20 coin issuances.
 */
namespace StormTypes.SharedFormulas.Rewards {
	public static class RewardSharedFormulas {
		public const int MaxCoinIssuancesPerDay = 20;
	}
}
