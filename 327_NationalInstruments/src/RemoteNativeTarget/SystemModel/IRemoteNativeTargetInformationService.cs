using System.ComponentModel.Composition;

namespace NationalInstruments.RemoteNativeTarget.SystemModel
{
    /// <summary>
    /// Provides access to target information and status.
    /// </summary>
    [InheritedExport(typeof (IRemoteNativeTargetInformationService))]
    public interface IRemoteNativeTargetInformationService
    {
        /// <summary>
        /// Current information for the target.
        /// </summary>
        IRemoteNativeTargetInformation TargetInformation { get; }

        /// <summary>
        /// Current status for the target.
        /// </summary>
        IRemoteNativeTargetStatus TargetStatus { get; }
    
    }
}
