
namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents an MRU access of a system that has not been registered.
    /// </summary>
    internal sealed class UnregisteredSystemAccessIdentifier : RemoteSystemAccessIdentifier
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnregisteredSystemAccessIdentifier"/> class.
        /// </summary>
        /// <param name="availableHardwareInfo">The available hardware info used to access the remote system.</param>
        public UnregisteredSystemAccessIdentifier(AvailableHardwareInfo availableHardwareInfo)
        {
            AvailableHardwareInfo = availableHardwareInfo;
        }

        /// <summary>
        /// Gets the hardware info used to access the remote system.
        /// </summary>
        public AvailableHardwareInfo AvailableHardwareInfo { get; }

        /// <inheritdoc/>
        public override bool Equals(RemoteSystemAccessIdentifier other)
        {
            // Equality depends only on the hardware info and only between unregistered
            // identifiers. This matches GetHashCode, which uses that info alone.
            return other is UnregisteredSystemAccessIdentifier unregisteredSystemAccessIdentifier && unregisteredSystemAccessIdentifier.AvailableHardwareInfo.Equals(AvailableHardwareInfo);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return AvailableHardwareInfo.GetHashCode();
        }
    }
}
