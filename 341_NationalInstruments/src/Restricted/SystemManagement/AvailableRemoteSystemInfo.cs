/*
 * Wraps an IRemoteSystem as an AvailableHardwareInfo that the hardware dialog can show and
 * compare. The base constructor gets values derived from the system: an identifier from vendor and
 * product, a display name, and a network address that prefers an IP over the host name. Equality
 * and hashing use only PersistentSystemId, so two wrappers around different IRemoteSystem objects
 * with the same id are equal.
 */
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemManagement
{
    internal class AvailableRemoteSystemInfo : AvailableHardwareInfo
    {
        public AvailableRemoteSystemInfo(IRemoteSystem system)
            : base(CreateIdentifier(system), system.SerialNumber, FormatDisplayName(system), system.UserComment, null, GetNetworkAddress(system))
        {
            RemoteSystem = system;
        }

        public IRemoteSystem RemoteSystem { get; }

        public string PersistentSystemId => RemoteSystem.PersistentSystemId;

        public string RegisteredMaster => RemoteSystem.RegisteredMaster;

        public override bool Equals(object obj) => Equals(obj as AvailableRemoteSystemInfo);
        /// <summary>
        /// When the argument is another kind of AvailableHardwareInfo, the cast gives null and the
        /// private overload returns false.
        /// </summary>
        public override bool Equals(AvailableHardwareInfo other) => Equals(other as AvailableRemoteSystemInfo);

        public override int GetHashCode() => PersistentSystemId.GetHashCode();

        private bool Equals(AvailableRemoteSystemInfo other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            if (other == null)
            {
                return false;
            }
            return object.Equals(PersistentSystemId, other.PersistentSystemId);
        }

        public static bool SystemHasHardwareIdentifier(IRemoteSystem system)
        {
            // Lets callers skip systems whose vendor and product cannot form a HardwareIdentifier,
            // since CreateIdentifier builds one from exactly these values.
            return HardwareIdentifier.AreValidNameIdentifiers(system.VendorName, system.ProductName);
        }

        private static string FormatDisplayName(IRemoteSystem system)
        {
            var name = system.HostName;
            if (string.IsNullOrWhiteSpace(name))
            {
                // With no usable host name, the name becomes the valid IP addresses joined by the
                // current culture's list separator.
                name = string.Join(LocalizationHelpers.GetListSeparatorWithSpace(CultureInfo.CurrentCulture), DiscoveryUtilities.GetValidIpAddressStrings(system.IPAddresses));
            }
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_NotRegisteredSystemDisplayNameFormat, name, system.VendorName, system.ProductName, system.SerialNumber);
        }

        private static HardwareIdentifier CreateIdentifier(IRemoteSystem system)
        {
            return new HardwareIdentifier(system.VendorName, system.ProductName);
        }

        /// <summary>
        /// Gets network address (IP address or host name) for the <see cref="IRemoteSystem"/>.
        /// </summary>
        /// <param name="system">System to get name for.</param>
        /// <returns>IP address, if it's available. Host name otherwise.</returns>
        private static string GetNetworkAddress(IRemoteSystem system)
        {
            // The host name is used only when no valid IP address remains after filtering.
            return DiscoveryUtilities.GetValidIpAddressStrings(system.IPAddresses).FirstOrDefault() ?? system.HostName;
        }
    }
}
