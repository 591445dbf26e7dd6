using StormTypes.Messages.FromServer;

namespace StormTypes.BasicTypes.Battle
{ 
    /// <summary>
    /// Dto for first battle data, when it is just created
    /// </summary>
    public class BattleInfoDto : StormServerMessage
    {
        public string Scene;

        public BattleSnapshotDto FieldState;

        public override string ToString()
        {
            // Throws when FieldState is null, since ToString is called on it directly.
            return string.Format("{0}", FieldState.ToString());
        }

        public SettedUpPlayers FromUid(string uid)
        {
            return FieldState.FromUid(uid);
        }
    }

 
}
