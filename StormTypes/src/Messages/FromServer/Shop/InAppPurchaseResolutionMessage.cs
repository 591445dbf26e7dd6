/*
 * A server message reporting an in-app purchase outcome. Both factories set only IsSuccess.
 * DebugInfo and Resolution start empty unless the caller fills them, and ToString prints all three
 * fields.
 */
namespace StormTypes.Messages.FromServer.Shop
{
    public class InAppPurchaseResolutionMessage : StormServerMessage
    {
        public bool IsSuccess;
        public string DebugInfo = string.Empty;
        public string Resolution = string.Empty;

        public static InAppPurchaseResolutionMessage Failed()
        {
            return new InAppPurchaseResolutionMessage() { IsSuccess = false };
        }

        public static InAppPurchaseResolutionMessage Success()
        {
            return new InAppPurchaseResolutionMessage() {IsSuccess = true};
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}: {3}, {4}: {5}", "IsSuccess", IsSuccess, "DebugInfo", DebugInfo,
                "Resolution", Resolution);
        }
    }
}
