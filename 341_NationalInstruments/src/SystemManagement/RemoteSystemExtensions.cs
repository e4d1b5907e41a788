using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core.Web;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents a set of extension methods on <see cref="IRemoteSystem"/>.
    /// </summary>
    public static class RemoteSystemExtensions
    {

        /// <summary>
        /// Returns a value indicating whether the remote system is currently connected.
        /// </summary>
        public static bool IsConnected(this IRemoteSystem system)
        {
            // Null is treated as not connected so callers can pass FirstOrDefault results
            // directly.
            if (system == null)
            {
                return false;
            }
            return system.ConnectionState == RemoteSystemConnectionState.ConnectionSucceeded;
        }

        /// <summary>
        /// Returns a collection of addresses that can be used to access the remote system.
        /// The first item in the collection will be the most preferred address with the subsequent addresses
        /// being less preferred.
        /// </summary>
        public static IEnumerable<string> GetValidAddresses(this IRemoteSystem remoteSystem)
        {
            if (remoteSystem == null)
            {
                return Enumerable.Empty<string>();
            }

            var addresses = new List<string>();
            if (remoteSystem.IPAddresses != null)
            {
                var validIps = GetValidIPv4AddressesForRemoteSystem(remoteSystem);
                addresses.AddRange(validIps);
            }

            // The hostname is a fallback, added only when no valid IPv4 address exists, so IP
            // addresses always come first.
            if (!addresses.Any())
            {
                string hostname = remoteSystem.Hostname;
                if (!string.IsNullOrEmpty(hostname))
                {
                    addresses.Add(hostname);
                }
            }

            return addresses;
        }

        private static IEnumerable<string> GetValidIPv4AddressesForRemoteSystem(IRemoteSystem remoteSystem)
        {
            // Only IPv4 addresses are kept; other address families are dropped.
            return remoteSystem.IPAddresses
                .Where(addr => addr.IsValidIPv4Address())
                .Select(ip => ip.ToString());
        }
    }
}
