/*
 * Names game scenes by fixed integers; a default zero value reads as Invalid.
 */
namespace StormTypes.Messages.FromServer.World {
	public enum GameScene {
		Invalid = 0,
		WorldMap = 1,
		GroupCamp = 2,
	} // ~GameScene
} // ~namespace
