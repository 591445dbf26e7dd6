// Stands in for FullSerializer's fsResult: success, or failure with a message.
namespace FullSerializer
{
    public struct fsResult
    {
        public static readonly fsResult Success = new fsResult();

        private string error;

        public static fsResult Fail(string message)
        {
            return new fsResult { error = message };
        }

        public bool Succeeded
        {
            get { return error == null; }
        }

        public bool Failed
        {
            get { return error != null; }
        }
    }
}
