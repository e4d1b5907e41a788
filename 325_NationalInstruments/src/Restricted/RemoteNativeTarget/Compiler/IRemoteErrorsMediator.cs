using System;
using System.Linq;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Mediator that is used to distribute ErrorList event from the native target to other parts of the UI (GBufferMgr, etc.).
    /// </summary>
    internal interface IRemoteErrorsMediator
    {
        /// <summary>
        /// Raised when a native application sends the list of errors.
        /// </summary>
        event EventHandler<ErrorListEventArgs> ErrorListReceived;
    }
}
