/*
 * Gives names to the numeric trace tags and forwards logging calls to one static TraceLogger,
 * created under the name nilxtcor. CreateInstance must run before anything is logged. Until then,
 * and after DisposeInstance, IsEnabled returns false and Log and Error do nothing, so callers
 * never check for a missing logger.
 */
using NationalInstruments.NetworkCommunication.LogosXT.Tracing;
using System;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    internal static class TraceTags
    {
        /// <summary>
        /// Each tag is a fixed integer passed straight to the logger's XTraceTagIsEnabled and
        /// XTraceLog. Most components get a pair of tags, and the numbers are set by hand, so two
        /// constants sharing a value would switch together.
        /// </summary>
        internal const int ConnectionManagerEE = 1;
        internal const int ConnectionManagerInfo = 2;
        internal const int ConnectionEE = 3;
        internal const int ConnectionInfo = 4;
        internal const int PeerHandlerEE = 5;
        internal const int PeerHandlerInfo = 6;
        /// <summary>
        /// These two keep their numbers, so the tags after them keep theirs.
        /// </summary>
        internal const int Deprecated1 = 7;
        internal const int Deprecated2 = 8;
        internal const int XmitBufferFactoryEE = 9;
        internal const int XmitBufferFactoryInfo = 10;
        internal const int ReceiverEE = 11;
        internal const int ReceiverInfo = 12;
        internal const int SocketManagerEE = 13;
        internal const int SocketManagerInfo = 14;
        internal const int ServiceRegistryEE = 15;
        internal const int ServiceRegistryInfo = 16;
        internal const int ServiceRecordEE = 17;
        internal const int ServiceRecordInfo = 18;
        internal const int MessageProcessorEE = 19;
        internal const int MessageProcessorInfo = 20;
        internal const int LogosXTSocketEE = 21;
        internal const int LogosXTSocketInfo = 22;
        internal const int LogosXTSocketSendInfo = 23;
        internal const int LogosXTSocketReceiveInfo = 24;
        internal const int ReceiverNewMessageLength = 25;
        internal const int SocketErrors = 26;
        internal const int FlowControlInfo = 27;
        internal const int LogosXTMessageInfo = 28;
        internal const int StartupInfo = 29;
        internal const int ConnectionDump = 30;
        internal const int LogEvents = 31;
        internal const int PeerHandlerConnectorEE = 32;
        internal const int PeerHandlerConnectorInfo = 33;
        internal const int ConnectionStatesEE = 34;
        internal const int ConnectionStatesInfo = 35;
        internal const int ConnectionEventEE = 36;
        internal const int ConnectionEventInfo = 37;
        internal const int ClientTimerEE = 38;
        internal const int ClientTimerInfo = 39;
        internal const int HeartbeatLogging = 40;
        internal const int SessionManagerEE = 41;
        internal const int SessionManagerInfo = 42;
        internal const int SessionEE = 43;
        internal const int SessionInfo = 44;
        internal const int ReceiverErrors = 45;
        internal const int DumpOptions = 46;
        internal const int ServiceQueryEE = 47;
        internal const int ServiceQueryInfo = 48;
        internal const int ConnectionXmitBufferInfo = 49;
        internal const int LogNoisyEvents = 50;

        /// <summary>
        /// One logger shared by every thread and every caller of this class; nothing here locks
        /// around it.
        /// </summary>
        static TraceLogger _logger;
        public static void CreateInstance()
        {
            _logger = new TraceLogger("nilxtcor");
        }
        public static void DisposeInstance()
        {
            // CreateInstance must have run first; otherwise _logger is null here.
            _logger.Dispose();
            _logger = null;
        }

        internal static bool IsEnabled(int tagNumber)
        {
            // Because of the short-circuit, a missing logger reports every tag as disabled.
            return _logger != null && _logger.XTraceTagIsEnabled(tagNumber);
        }

        internal static void Log(int tagNumber, string functionName, string formatString, params object[] args)
        {
            if (_logger != null)
            {
                _logger.XTraceLog(tagNumber, functionName, formatString, args);
            }
        }

        internal static void Error(string functionName, string formatString, params object[] args)
        {
            if (_logger != null)
            {
                _logger.XTraceError(functionName, formatString, args);
            }
        }

        /// <summary>
        /// The exception fills the {0} slot, so its formatted text becomes part of the error line.
        /// </summary>
        internal static void UnhandledException(string functionName, Exception e)
        {
            TraceTags.Error(functionName, "unhandled exception: {0}", e);
        }
    }
}
