/*
 * Four tolerance levels for fuzzy string comparison: Strong, Normal, Weak, or Manual.
 */
namespace FuzzyString
{
	public enum FuzzyStringComparisonTolerance
	{
		Strong,
		Normal,
		Weak,
		Manual
	}
}
