/*
 * A server message carrying the authenticated player's id. From sets the id, and ToString prints
 * it; a null id prints as blank.
 */
namespace StormTypes.Messages.FromServer.Basic
{
	public class AuthSuccessMessage : StormServerMessage
	{
		public string PlayerId { get; set; }

        public override string ToString()
        {
            return string.Format("{0}: {1}", "PlayerId", PlayerId);
        }

        public static AuthSuccessMessage From(string playerId)
        {
            return new AuthSuccessMessage() {PlayerId = playerId};
        }
    }
}
