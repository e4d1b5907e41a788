/*
 * Parses the target's error-list acknowledgement into readable messages and raises
 * ErrorListReceived with them. Unflatten accepts only that one opcode, decodes the whole list at
 * once and defers the event to the returned Action. Each entry's numeric code is turned into a
 * description through the lookup function passed to the constructor, then combined with the
 * entry's text by FormatMessage.
 */
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class ProtocolRemoteErrorsBuilderMediator : IOpCodeBasedMethodBuilder, IRemoteErrorsMediator
    {
        /// <summary>
        /// Supplied by the owning service and called once per error entry; its result is used
        /// either as a format string or as a prefix.
        /// </summary>
        private readonly Func<int, string> _errorCodeLookup;
        /// <summary>
        /// The three codes for which FormatMessage substitutes the entry text into the description
        /// instead of appending it.
        /// </summary>
        internal const int RtTargetDllMissing = 1078;
        internal const int RtTargetDllCausesException = 1081;
        internal const int RtTargetFunctionMissing = 1575;

        public ProtocolRemoteErrorsBuilderMediator(Func<int, string> errorCodeLookup)
        {
            _errorCodeLookup = errorCodeLookup;
        }

        public event EventHandler<ErrorListEventArgs> ErrorListReceived;

        public Action Unflatten(IMessageDeserializer message)
        {
            throw new NotImplementedException();
        }

        public Action Unflatten(IReadableMessageHeader headerReader)
        {
            switch (headerReader.OpCode)
            {
                case OpCode.GetElvErrorsAck:
                    // The list is decoded here, before the Action is returned, so the tail is
                    // consumed at parse time and the event later receives an already built list.
                    var errors = UnflattenErrorList(headerReader);
                    return () =>
                    {
                        var handler = ErrorListReceived;
                        if (handler != null)
                            handler(this, new ErrorListEventArgs(errors));
                    };
                default:
                    throw new ArgumentException("unsupported opcode in RemoteErrorsMediator: " + headerReader.OpCode);
            }
        }

        private IList<string> UnflattenErrorList(IReadableMessageHeader headerReader)
        {
            var tailReader = headerReader.GetTailDeserializer();
            // Zero or a negative count leaves the loop unrun and yields an empty list.
            var numErrors = tailReader.ReadSigned32(ByteOrder.BigEndian);
            var errorList = new List<string>();
            for (var i = 0; i < numErrors; i++)
            {
                // Each entry has a fixed layout: four unsigned 32-bit values, the signed code, two
                // more signed 32-bit values, the text and a second string; only the code and first
                // string are kept, but every field must be read to reach the next entry.
                tailReader.ReadUnsigned32(ByteOrder.BigEndian);
                tailReader.ReadUnsigned32(ByteOrder.BigEndian);
                tailReader.ReadUnsigned32(ByteOrder.BigEndian);
                tailReader.ReadUnsigned32(ByteOrder.BigEndian);
                var code = tailReader.ReadSigned32(ByteOrder.BigEndian);
                tailReader.ReadSigned32(ByteOrder.BigEndian);
                tailReader.ReadSigned32(ByteOrder.BigEndian);
                var text = tailReader.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
                tailReader.ReadLabVIEWEncodedString(ByteOrder.BigEndian);

                var description = LookupDescription(code);
                description = FormatMessage(description, code, text);
                errorList.Add(description);
            }
            return errorList;
        }

        internal static string FormatMessage(string description, int code, string messageInfo)
        {
            if (IsRtFormattableMessageCode(code))
            {
                // Each %s becomes {0} and the trimmed text is inserted; for example description
                // Cannot load %s with text ' a.dll ' gives 'Cannot load a.dll'.
                return string.Format(CultureInfo.CurrentCulture, description.Replace("%s", "{0}"), messageInfo.Trim()).Trim();
            }
            // For other codes the text is appended after ": ". An empty text leaves a trailing
            // ": " that Trim reduces to ":".
            return string.Join(": ", description, messageInfo).Trim();
        }

        private static Boolean IsRtFormattableMessageCode(int code)
        {
            switch (code)
            {
                case RtTargetDllMissing:
                case RtTargetDllCausesException:
                case RtTargetFunctionMissing:
                    return true;
            }
            return false;
        }

        private string LookupDescription(int code)
        {
            return _errorCodeLookup.Invoke(code);
        }
    }
}
