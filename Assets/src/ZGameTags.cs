/// <summary>
/// Numbers twenty tags from 0 to 19; the first seven are Unity's built-in tags, and most later
/// members share names with GameTags constants.
/// </summary>
public enum ZGameTags
{
    Untagged = 0,
    Respawn = 1,
    Finish = 2,
    EditorOnly = 3,
    MainCamera = 4,
    Player = 5,
    GameController = 6,
    Player1Respawn = 7,
    Player2Respawn = 8,
    GameWorld = 9,
    SlotForSkillInHand = 10,
    PickedSkillsColliderObject = 11,
    PickedSkillsRoot = 12,
    SpellBookColliderObject = 13,
    SpellBookRoot = 14,
    FullScreenSlot = 15,
    MainCanvas = 16,
    OverlayCanvas = 17,
    Player1SkillCenter = 18,
    UnitUiLayer = 19
}
