/*
 * A server message telling the client which GameScene to switch to. WorldMap() is its only factory
 * and sets GameScene.WorldMap.
 */
namespace StormTypes.Messages.FromServer.World
{
	public class SceneChangeRequired : StormServerMessage
	{
		public GameScene Scene;
		public SceneChangeRequired() { }
		public static SceneChangeRequired WorldMap()
		{
			return new SceneChangeRequired() { Scene = GameScene.WorldMap };
		}

        public override string ToString()
        {
            return string.Format("{0}: {1}", "Scene", Scene);
        }
    }
}
