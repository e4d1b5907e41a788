using System;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// This class encapsulates data for a ShowBreakNodeIdx event,
    /// such as that provided by the Client Mediator
    /// </summary>
    internal class ShowBreakNodeIdxEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields are readonly, so the event data cannot change after it is raised.
        /// </summary>
        private readonly DebugIndex _debugIndex;
        private readonly BreakObjectType _breakObjectType;

        /// <summary>
        /// Values are stored exactly as given, with no validation.
        /// </summary>
        public ShowBreakNodeIdxEventArgs(DebugIndex debugIndex, BreakObjectType breakObjectType)
        {
            _debugIndex = debugIndex;
            _breakObjectType = breakObjectType;
        }

        /// <summary>
        /// Indicates the debug index at which execution of the specified VI stopped.
        /// </summary>
        public DebugIndex DebugIndex
        {
            get { return _debugIndex; }
        }

        /// <summary>
        /// Indicates the reason for the break
        /// </summary>
        public BreakObjectType BreakObjectType
        {
            get { return _breakObjectType; }
        }
    }
}
