using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// A service of a hardware kind that tells why a distribution member for a piece of hardware deserves a warning when
    /// the hardware is not (or not known to be) connected to the target the distribution installs to (the serial
    /// ports' check of their settings, for example); the first warning a provider gives is the one shown (written new:
    /// declared in no part; 337 and 406 implement it).
    /// </summary>
    public interface IHardwareDistributionWarningProvider
    {
        /// <summary>
        /// Gets the warning for the hardware, or null when there is none.
        /// </summary>
        /// <param name="content">The hardware (the system model content the distribution member stands for).</param>
        /// <returns>The status with its help id, or null.</returns>
        HardwareDistributionMemberCustomStatus GetCustomWarning(ISystemModelContent content);
    }
}
