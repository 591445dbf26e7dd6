/*
 * Names tutorial states with fixed integer values; Invalid is 0, so a default-initialized field
 * reads as Invalid.
 */
namespace StormTypes.Messages.FromServer.Tutorial {
	public enum TutorialState {
		Invalid = 0,
		BearBattleReady = 1,
		GladiatorBattleReady = 2,
		RobbersBattleReady = 3,
		FirstCampArrived = 4,
		FullyCompleted = 5,
		Started = 6,
		Shadow0 = 7,
		Shadow1 = 8,
		Shadow2 = 9,
		TakeFirstReward = 10,
	} // ~TutorialState
} // ~namespace
