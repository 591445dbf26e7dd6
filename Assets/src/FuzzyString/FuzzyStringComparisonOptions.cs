/*
 * Lists the string-comparison algorithms a caller can choose, plus a CaseSensitive option; members
 * get implicit values from 0 upward, in declaration order.
 */
namespace FuzzyString
{
	public enum FuzzyStringComparisonOptions
	{
		UseHammingDistance,
		UseJaccardDistance,
		UseJaroDistance,
		UseJaroWinklerDistance,
		UseLevenshteinDistance,
		UseLongestCommonSubsequence,
		UseLongestCommonSubstring,
		UseNormalizedLevenshteinDistance,
		UseOverlapCoefficient,
		UseRatcliffObershelpSimilarity,
		UseSorensenDiceDistance,
		UseTanimotoCoefficient,
		/// <summary>
		/// CaseSensitive is declared last, so its implicit value is 12.
		/// </summary>
		CaseSensitive
	}
}
