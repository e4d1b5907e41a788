namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// An <see cref="IReadOnlyHardwareManager"/> that is local to the machine running the system manager process.
    /// </summary>
    public interface IReadOnlyLocalHardwareManager : IReadOnlyHardwareManager
    {
        /// <summary>
        /// Gets whether the hardware manager is valid.  If it gets disconnected from its parent in any way, it will
        /// forever be invalid.  Get a new one instead.
        /// </summary>
        bool IsValid { get; }
    }
}
