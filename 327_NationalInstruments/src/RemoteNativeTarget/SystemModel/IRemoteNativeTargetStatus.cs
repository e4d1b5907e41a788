using System.ComponentModel.Composition;

namespace NationalInstruments.RemoteNativeTarget.SystemModel
{
    /// <summary>
    /// Represents the status of the remote native target.
    /// </summary>
    [InheritedExport]
    public interface IRemoteNativeTargetStatus
    {
        /// <summary>
        /// Represents whether the target is rebooting.
        /// </summary>
        bool IsRestartInProgress { get; }

        /// <summary>
        /// Represents whether or not the target is permitted for deployments and connections.
        /// </summary>
        bool IsConnectionPermitted { get; }

    }

}
