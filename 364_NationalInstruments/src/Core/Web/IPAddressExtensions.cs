using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core.Web
{
    /// <summary>
    ///  Provides extension methods for the <see cref="IPAddress"/> class.
    /// </summary>
    public static class IPAddressExtensions
    {
        /// <summary>
        ///  Determines whether a given IP address is a valid IPv4 address.
        /// </summary>
        /// <param name="address">The IP address.</param>
        /// <returns>Returns true if the IP address is IPv4; otherwise returns false.</returns>
        [SuppressMessage("Style", "IDE0046:If/else expression", Justification = "Expression not easily readable")]
        public static bool IsValidIPv4Address(this IPAddress address)
        {
            // Every address that is not InterNetwork fails here, IPv6 included.
            if (address.AddressFamily != AddressFamily.InterNetwork)
            {
                return false;
            }

            if (address.Equals(IPAddress.Any) ||
                address.Equals(IPAddress.Broadcast) ||
                address.Equals(IPAddress.None))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether an IP address is a local address or is on the local host ip addresses.
        /// </summary>
        /// <param name="address">The IP address to be evaluated.</param>
        /// <returns>True if the ip address is the local ip address.</returns>
        public static bool IsLocalAddress(this IPAddress address)
        {
            if (IPAddress.IsLoopback(address))
            {
                return true;
            }

            // Each call that is not loopback performs a blocking DNS lookup.
            var localAddresses = Dns.GetHostAddresses(string.Empty);
            return localAddresses.Contains(address);
        }

        /// <summary>
        /// Try resolve the specified hostAddress to IPv4-only addresses. A hostAddress can have multiple IPv4 addresses and IPv6 addresses,
        /// IPv6 addresses will be filtered out and only IPv4 addresses will be returned.
        /// </summary>
        /// <param name="hostAddress">The host name or IP address to resolve.</param>
        /// <param name="cancellationToken">Use the token to cancel the request.</param>
        /// <returns>Returns a <see cref="Task"/> which supplies an ordered collection of IPv4 addresses for hostAddress. The collection can be empty.</returns>
        /// <exception cref="OperationCanceledException">Raised if <paramref name="cancellationToken"/> is cancelled.</exception>
        public static async Task<System.Collections.Generic.IEnumerable<IPAddress>> TryResolveToIPv4AddressesAsync(this string hostAddress, CancellationToken cancellationToken)
        {
            // An already-cancelled token throws before any DNS lookup starts.
            cancellationToken.ThrowIfCancellationRequested();
            try
            {
                var addresses = await Dns.GetHostAddressesAsync(hostAddress).ConfigureAwait(false);
                cancellationToken.ThrowIfCancellationRequested();
                // The filter is lazy and keeps the resolver's order; it is re-evaluated each time
                // the result is enumerated.
                return addresses.Where(IsValidIPv4Address);
            }
            catch (OperationCanceledException)
            {
                // Cancellation is rethrown explicitly so that the general catch below cannot turn
                // it into an empty result.
                throw;
            }
            catch (System.Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                // Failures that ExceptionHelper allows to be caught give an empty sequence.
                // Callers cannot tell an unresolvable host apart from a host with no IPv4 address.
                return Enumerable.Empty<IPAddress>();
            }
        }
    }
}
