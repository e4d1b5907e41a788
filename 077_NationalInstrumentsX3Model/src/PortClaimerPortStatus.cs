using System.ComponentModel.Composition;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// The status of a port in the Port Configuration.
    /// </summary>
    public enum PortClaimerPortStatus
    {
        /// <summary>
        /// Not Configured
        /// </summary>
        NotConfigured,
        /// <summary>
        /// Manually Configured
        /// </summary>
        ManuallyConfigured,
        /// <summary>
        /// Configured for Auto ID; value of internal Auto ID channel is equal to value on hardware
        /// </summary>
        AutoIDConfigured,
        /// <summary>
        /// Configured for Auto ID; value of internal Auto ID channel is different from value on hardware
        /// </summary>
        AutoIDModeUpdatePending,
        /// <summary>
        /// Datalogger Configured
        /// </summary>
        DataloggerConfigured
    }
}
