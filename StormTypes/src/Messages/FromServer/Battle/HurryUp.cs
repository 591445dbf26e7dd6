/*
 * A battle message carrying a count of seconds left. The parameterless constructor leaves the
 * count at zero, and Instantiate calls the one-argument constructor.
 */
namespace StormTypes.Messages.FromServer.Battle
{
	public class HurryUp : BattleMessage
	{
		public int SecondsLeft = 0;
		public HurryUp() { }

		public override string ToString()
		{
			return string.Format("{0}: {1}", "SecondsLeft", SecondsLeft);
		}

		public HurryUp(int secondsLeft)
		{
			SecondsLeft = secondsLeft;
		}

		public static HurryUp Instantiate(int secondsLeft)
		{
			return new HurryUp(secondsLeft);
		}
	}
}
