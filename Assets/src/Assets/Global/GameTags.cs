/*
 * Holds tag names as string constants so callers share one spelling; each string value is
 * identical to its constant's name.
 */
namespace Assets.Global
{
    public static class GameTags
    {
        /// <summary>
        /// The two respawn tags also exist as ZGameTags members, with values 7 and 8.
        /// </summary>
        public const string Player1Respawn = "Player1Respawn";
        public const string Player2Respawn = "Player2Respawn";
        public const string SpellBookColliderObject = "SpellBookColliderObject";
        public const string SpellBookRoot = "SpellBookRoot";
        public const string FullScreenSlot = "FullScreenSlot";
        public const string PickedSkillsColliderObject = "PickedSkillsColliderObject";
        public const string PickedSkillsRoot = "PickedSkillsRoot";
        public const string SlotForSkillInHand = "SlotForSkillInHand";
        public const string MainCanvas = "MainCanvas";
        public const string OverlayCanvas = "OverlayCanvas";
        public const string UnitUiLayer = "UnitUiLayer";
        /// <summary>
        /// CanvasCamera is the only constant here with no same-named member in ZGameTags.
        /// </summary>
        public const string CanvasCamera = "CanvasCamera";
    }
}
