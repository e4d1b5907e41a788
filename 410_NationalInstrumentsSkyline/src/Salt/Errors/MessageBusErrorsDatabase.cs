/*
 * Keeps a static map from numeric code to ErrorCode for the codes registered through this class,
 * so a numeric code can be turned back into its ErrorCode.
 */
using System.Collections.Generic;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.Salt.Errors
{
    internal class MessageBusErrorsDatabase
    {
        public static readonly Dictionary<int, ErrorCode> errors = new Dictionary<int, ErrorCode>();
        public static ErrorCode Register(string @namespace, string name, string message, int numericCode)
        {
            var code = ErrorCode.Register(@namespace, name, message, numericCode);
            // Dictionary.Add throws on a repeated numeric code.
            errors.Add(numericCode, code);
            return code;
        }

        public static ErrorCode Lookup(int numericCode)
        {
            ErrorCode code;
            errors.TryGetValue(numericCode, out code);
            // A code that was never registered returns ErrorCode.Unknown.
            return code ?? ErrorCode.Unknown;
        }
    }
}
