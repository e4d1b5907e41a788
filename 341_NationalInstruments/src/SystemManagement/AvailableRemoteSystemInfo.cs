using System;
using System.Globalization;
using NationalInstruments.Core;
using System.Linq;
using NationalInstruments.SystemModel;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents information about a remote system available on the network.
    /// </summary>
    public class AvailableRemoteSystemInfo : AvailableHardwareInfo
    {
        /// <summary>
        /// Constructs a hardware information instance based on discovered remote system data.
        /// </summary>
        /// <param name="system">Remote system the hardware identifier information is based on.</param>
        public AvailableRemoteSystemInfo(IRemoteSystem system) : base (CreateIdentifier(system),
                                                                       system.SerialNumber,
                                                                       FormatDisplayName(system),
                                                                       comment: system.UserComment,
                                                                       miscellaneousInformation: null,
                                                                       networkConnectionAddress: GetNetworkAddress(system),
                                                                       resource: null,
                                                                       registrationState: GetRegistrationState(system),
                                                                       registeredTo: system.RegisteredMaster)
        {
            // RemoteSystem must be set because PersistentSystemId, equality and hashing all read
            // it.
            RemoteSystem = system;
        }

        /// <summary>
        /// Gets the remote system represented by this info.
        /// </summary>
        public IRemoteSystem RemoteSystem { get; }

        /// <summary>
        /// Gets persistent system id of the remote system.
        /// </summary>
        public string PersistentSystemId => RemoteSystem.PersistentSystemId;

        /// <summary>
        /// Gets the system the remote system is registered to.
        /// </summary>
        public string RegisteredMaster => RemoteSystem.RegisteredMaster;

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Only another remote system info can be equal to this one. A plain
            // AvailableHardwareInfo with the same fields never is.
            return Equals(obj as AvailableRemoteSystemInfo);
        }

        /// <inheritdoc />
        public override bool Equals(AvailableHardwareInfo other)
        {
            return Equals(other as AvailableRemoteSystemInfo);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Equality and the hash both rest only on the persistent system id. Two infos with
            // different names or addresses for the same id are therefore equal.
            return PersistentSystemId.GetHashCode();
        }

        /// <summary>
        /// Indicates whether the <see cref="IRemoteSystem"/> represents hardware having a stored IDN.
        /// </summary>
        /// <param name="system">Remote system model object.</param>
        /// <returns>
        /// <see langword="true" /> if <see cref="IRemoteSystem"/> represents hardware with a stored IDN; otherwise, <see langword="false" />.
        /// </returns>
        public static bool SystemHasHardwareIdentifier(IRemoteSystem system)
        {
            return HardwareIdentifier.AreValidNameIdentifiers(system.VendorName, system.ProductName);
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive.
        /// </summary>
        internal bool RequiresUsbProvisioningForSupport => "PharLap" == RemoteSystem.OperatingSystemArchitecture;

        private static string FormatDisplayName(IRemoteSystem system)
        {
            var nameParts = from s in new[]
                                { system.Hostname,
                                system.ProductName,
                                system.SerialNumber }.Concat(DiscoveryUtilities.GetValidIpAddressStrings(system.IPAddresses))
                                where !string.IsNullOrEmpty(s)
                               select s;
            var displayName = string.Join(LocalizationHelpers.GetListSeparatorWithSpace(CultureInfo.CurrentCulture), nameParts);
            return displayName;
        }

        private static HardwareIdentifier CreateIdentifier(IRemoteSystem system)
        {
            if (!SystemHasHardwareIdentifier(system))
                return _unknownSystemIdentifier;
            return new HardwareIdentifier(system.VendorName, system.ProductName);
        }

        private static string GetNetworkAddress(IRemoteSystem system)
        {
            // The first valid IP address is preferred. The hostname is the fallback when there is
            // none.
            return DiscoveryUtilities.GetValidIpAddressStrings(system.IPAddresses).FirstOrDefault() ?? system.Hostname;
        }

        private static RegistrationState GetRegistrationState(IRemoteSystem remoteSystem)
        {
            var state = remoteSystem.RegistrationState;
            // A system reported as registered to another machine is shown as registered here when
            // that master is this machine's host name or one of its IPv4 addresses.
            if (state == RegistrationState.RegisteredToOther && IsRegisteredToLocalSystem(remoteSystem.RegisteredMaster))
                return RegistrationState.RegisteredToCurrentSystem;
            return state;
        }

        private static bool IsRegisteredToLocalSystem(string registeredTo)
        {
            if (string.IsNullOrEmpty(registeredTo)) return false; // Not registered

            var properties = IPGlobalProperties.GetIPGlobalProperties();
            // The host name check ignores case. The IPv4 address check compares exact strings.
            if (properties.HostName.Equals(registeredTo, StringComparison.OrdinalIgnoreCase)) return true; // Machine name

            // Check for any local IPv4 address equal to the registered master
            return properties.GetUnicastAddresses().Select(u => u.Address)
                .Where(a => a.AddressFamily == AddressFamily.InterNetwork)
                .Select(a => a.ToString())
                .Contains(registeredTo);
        }

        private bool Equals(AvailableRemoteSystemInfo other)
        {
            if (ReferenceEquals(this, other))
                return true;

            if (other is null)
                return false;

            return Equals(PersistentSystemId, other.PersistentSystemId);
        }

        private static readonly HardwareIdentifier _unknownSystemIdentifier = new HardwareIdentifier(-1, -1, -1);
    }
}
