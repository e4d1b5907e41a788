using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides information about driver details for a hardware content instance.
    /// </summary>
    internal interface IHardwareDriverDetailsProvider
    {
        /// <summary>
        /// Determines if driver details are relevant.
        /// </summary>
        bool DriverDetailsAreRelevant(ISystemModelContent content, out PlatformSupportType effectiveType);

        /// <summary>
        /// Determines if driver details are relevant.
        /// </summary>
        bool DriverDetailsAreRelevant(ISystemModelContent content);

        /// <summary>
        /// Gets the driver status.
        /// </summary>
        RequiredSoftwareStatus GetDriverStatus(ISystemModelContent content);

        /// <summary>
        /// Gets the driver details discovered by running the DeviceIdentificationUtility.
        /// </summary>
        /// <returns>Details, or <see langword="null"/> if the required driver is not detected.</returns>
        Task<HardwareDriverDetails> FindLocalDriverDetailsAsync(ISystemModelContent content);

        /// <summary>
        /// Gets the details of the remote software, if it is supported by the target.
        /// </summary>
        /// <returns>Details, or <see langword="null"/> if remote software is not supported.</returns>
        RequiredSoftwareDetails FindRemoteDriverDetails(ISystemModelContent content);
    }
}
