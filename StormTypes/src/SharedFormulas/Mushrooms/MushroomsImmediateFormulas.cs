/*
 * Prices skipping a research wait in units of time. The time left is cut to whole seconds and
 * divided by one measurement unit, rounding up, so any started unit costs a full unit. Every
 * overload leads to the integer-seconds version, and the default unit is 30 minutes.
 */
using System;

namespace StormTypes.SharedFormulas.Mushrooms
{
	public static class MushroomsImmediateFormulas
	{
	    public static int GetPriceForImmediateResearch(DateTime researchEndTime, TimeSpan oneMeasurment)
	    {
	        // An end time at or before the current local time costs 0, which keeps negative spans
	        // away from the division.
	        if (researchEndTime <= DateTime.Now) return 0;

	        return GetPriceForImmediateResearch(researchEndTime - DateTime.Now, oneMeasurment);
	    }

	    public static int GetPriceForImmediateResearch(TimeSpan timeLeft, TimeSpan oneMeasurment)
	    {
	        // The cast drops fractional seconds, so 1800.9 seconds counts as 1800 and costs 1 with
	        // a 30-minute unit.
	        return GetPriceForImmediateResearch((int)timeLeft.TotalSeconds, oneMeasurment);
	    }

	    public static int GetPriceForImmediateResearch(int totalSecondsLeft, TimeSpan oneMeasurment)
	    {
	        // With a 1800-second unit, 3601 seconds gives 2.0006, which rounds up to 3, and 0
	        // seconds gives 0. A negative input such as -1900 gives -1.
	        return (int)Math.Ceiling(totalSecondsLeft / oneMeasurment.TotalSeconds);
	    }

	    public static int GetPriceForImmediateResearch(int totalSecondsLeft)
	    {
	        return GetPriceForImmediateResearch(totalSecondsLeft, DefaultOneMeasurment);
	    }

	    public static int GetPriceForImmediateResearch(TimeSpan timeLeft)
	    {
	        return GetPriceForImmediateResearch((int)timeLeft.TotalSeconds, DefaultOneMeasurment);
	    }
	    public static int GetPriceForImmediateResearch(DateTime researchEndTime)
	    {
	        if (researchEndTime <= DateTime.Now) return 0;

	        return GetPriceForImmediateResearch(researchEndTime - DateTime.Now);
	    }

	    public static readonly TimeSpan DefaultOneMeasurment = TimeSpan.FromMinutes(30);
	}
}
