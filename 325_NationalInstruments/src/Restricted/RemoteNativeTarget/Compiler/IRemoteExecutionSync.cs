using NationalInstruments.MocCommon.Execution;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Encapsulates the concept of a remote execution state, which mirrors execution state of the application on a remote target.
    /// </summary>
    internal interface IRemoteExecutionSync
    {
        /// <summary>
        /// Initilizes an IRemoteExecutionSync from VIStateInfo and sets state accordingly.
        /// </summary>
        /// <param name="stateInfo">The state information for the execution state</param>
        void InitializeFromStateInfo(VirtualInstrumentStateInfo stateInfo);
    }
}
