using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Encapsulates the concept of data (which is contained in a Dataspace on development machine (front panel, queues, etc)) and is synchronized to a remote target.
    /// </summary>
    internal interface IRemoteDataspaceSync : IDataspace, IPeriodicUpdateListener
    {
        /// <summary>
        /// Returns whether the client is awaiting a data sync.
        /// </summary>
        bool AwaitingSync { get; }
    }
}
