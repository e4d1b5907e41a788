using System;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using NationalInstruments.Composition;

namespace NationalInstruments.Core.Web
{
    /// <summary>
    ///  Helper methods for working with instances of the <see cref="IHttpServiceLocatorPortProvider"/> interface.
    /// </summary>
    public static class IHttpServiceLocatorPortProviderHelper
    {
        /// <summary>
        ///  Tries to get the port provider for the local computer.
        /// </summary>
        /// <param name="host">The composition host to use.</param>
        /// <param name="provider">The resolved port provider; or <see langword="null"/> if unsuccessful.</param>
        /// <returns><see langword="true"/> if the provider is available; otherwise, <see langword="false"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="host"/> is <see langword="null"/>.</exception>
#pragma warning disable CA1034 // Nested types should not be visible
#pragma warning disable IDE0060 // Remove unused parameter
        public static bool TryGetIHttpServiceLocatorPortProviderForLocalMachine(ICompositionHost host, out IHttpServiceLocatorPortProvider provider)
        {
            // Loopback always passes the IsLocalAddress check, so the result depends only on
            // whether the host can supply a provider.
            return TryGetIHttpServiceLocatorPortProvider(host, IPAddress.Loopback, out provider);
        }
#pragma warning restore CA1034
#pragma warning restore IDE0060

        /// <summary>
        ///  Tries to get the port provider for the specified service locator address.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="serviceLocatorAddress">The address for the service locator.</param>
        /// <param name="provider">The port provider.</param>
        /// <returns><see langword="true"/> if the port provider was found; otherwise, <see langword="false"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="host"/> is <see langword="null"/>.</exception>
#pragma warning disable CA1034 // Nested types should not be visible
        public static bool TryGetIHttpServiceLocatorPortProvider(ICompositionHost host, IPAddress serviceLocatorAddress, out IHttpServiceLocatorPortProvider provider)
        {
            // Non-local addresses never get a provider. IsLocalAddress may perform a blocking DNS
            // lookup, so this check is not free.
            if (!serviceLocatorAddress.IsLocalAddress())
            {
                provider = null;
                return false;
            }

            try
            {
                // Any exception from the composition host, including a missing export, is reported
                // as false rather than thrown.
                provider = host.GetSharedExportedValue<IHttpServiceLocatorPortProvider>();
            }
            catch (Exception)
            {
                provider = null;
                return false;
            }

            return true;
        }
#pragma warning restore CA1034
    }
}
