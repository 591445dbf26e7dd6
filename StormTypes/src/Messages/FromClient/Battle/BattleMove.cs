namespace StormTypes.Messages.FromClient.Battle
{
    /// <summary>
    /// Representing a move that a player has made.
    /// </summary>
    public class BattleMove : BattleMessageFromClient
    {
        /// <summary>
        /// Only one kind of move is set per factory: surrender, end of turn, or an emitter acting
        /// on a receiver.
        /// </summary>
        public static BattleMove FromSurrender() { return new BattleMove() { Surrender = true }; }

        public static BattleMove From(BattleEntityId emitter, BattleEntityId receiver) { return new BattleMove() { Emitter = emitter, Receiver = receiver }; }

        public static BattleMove FromEndTurn() { return new BattleMove() { EndTurn = true }; }

        /// <summary>
        /// True when the move ends the player's turn, not an action.
        /// </summary>
        public bool EndTurn;

        /// <summary>
        /// Indicater of surrender.
        /// </summary>
        public bool Surrender;

        /// <summary>
        /// The player and or skill used in the move.
        /// </summary>
        public BattleEntityId Emitter;
        /// <summary>
        /// Represent the recipient of the attack, the hand wanting to draw cards, the character selected, the box selected, etc.
        /// </summary>
        public BattleEntityId Receiver;
    }
}
