/*
 * Holds scene names as string constants, each equal to its constant's name, so all callers share
 * one spelling.
 */
namespace Assets.Global
{
    public static class GameScenes
    {
        public const string WorldMap = "WorldMap";
        public const string TutorialBear = "TutorialBear";
        public const string Battle = "Battle";
        public const string LoadingScreen = "LoadingScreen";
    }
}
