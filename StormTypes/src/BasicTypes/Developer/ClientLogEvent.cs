/*
 * A client message that carries one log entry: message text, stack trace and a numeric log type.
 * FromException fills one in from a caught exception and tags it with the exception type. ToString
 * formats the entry over several lines, and ContainErrorEvent reports whether the type is one of
 * the two error codes.
 */
using System;
using StormTypes.Messages.FromClient;

namespace StormTypes.BasicTypes.Developer
{
    public class ClientLogEvent : StormClientMessage
    {
        private const int LogTypeError = 0;
        private const int LogTypeException = 4;
        public string Condition;
        public string StackTrace;
        public int LogType;

        public static ClientLogEvent FromException(Exception e)
        {
            return new ClientLogEvent()
            {
                Condition = e.Message,
                StackTrace = e.StackTrace,
                LogType = LogTypeException
            };
        }

        public override string ToString()
        {
            // The date shown is taken when this text is built, not when the event was created.
            return
                $"Date: {DateTime.Now}{Environment.NewLine}" +
                $"{nameof(LogType)}: {LogType}{Environment.NewLine}" +
                $"{nameof(Condition)}: {Condition}{Environment.NewLine}" +
                $"{nameof(StackTrace)}: {StackTrace}";
        }

        public bool ContainErrorEvent()
        {
            return this.LogType == LogTypeException || this.LogType == LogTypeError;
        }
    }
}
