using System;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Provides a delegate method definition for a pull sync exception handler.
    /// </summary>
    public delegate Task HandlePullSyncExceptionAsync(Exception exception);
}
