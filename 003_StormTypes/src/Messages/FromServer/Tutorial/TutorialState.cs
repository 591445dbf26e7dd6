namespace StormTypes.Messages.FromServer.Tutorial {
	/// <summary>
	/// Values are shared by server and client, so renumbering a member breaks messages between
	/// mismatched builds; zero is reserved for Invalid.
	/// </summary>
	public enum TutorialState {
		Invalid = 0,
		BearBattleReady = 1,
		GladiatorBattleReady = 2,
		RobbersBattleReady = 3,
		FirstCampArrived = 4,
		FullyCompleted = 5,
	} // ~TutorialState
} // ~namespace
