/*
 * Client message carrying a scene name as a plain string; From sets it and ToString prints it by
 * field name.
 */
using StormTypes.Messages.FromClient;

namespace StormTypes.Messages.FromClient.World
{
    public class SceneChangedMessage : StormClientMessage
    {
        public static SceneChangedMessage From(string scene) { return new SceneChangedMessage() { Scene = scene }; }

        public string Scene;

        public override string ToString()
        {
            return $"{nameof(Scene)}: {Scene}";
        }
    }
}
