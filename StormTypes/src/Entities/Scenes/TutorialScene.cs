/*
 * Tutorial scenes that can be played, with Invalid as the zero value.
 */
namespace StormTypes.Entities.Scenes
{
    public enum TutorialScene
    {
        Invalid,
        Intro,
        TutorialBear,
        TutorialRobbers,
        TutorialIronclad
    }
}
