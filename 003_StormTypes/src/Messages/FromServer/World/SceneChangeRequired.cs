namespace StormTypes.Messages.FromServer.World
{
	public class SceneChangeRequired : StormServerMessage
	{
		public GameScene Scene;
		public SceneChangeRequired() { }
		/// <summary>
		/// The factory named WorldMap actually sets the GroupCamp scene.
		/// </summary>
		public static SceneChangeRequired WorldMap()
		{
			return new SceneChangeRequired() { Scene = GameScene.GroupCamp };
		}

        public override string ToString()
        {
            return string.Format("{0}: {1}", "Scene", Scene);
        }
    }
}
