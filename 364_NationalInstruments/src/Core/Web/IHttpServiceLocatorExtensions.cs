using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;

namespace NationalInstruments.Core.Web
{
    /// <summary>
    ///  Provides extension methods for <see cref="IHttpServiceLocator"/>.
    /// </summary>
    public static class IHttpServiceLocatorExtensions
    {
        /// <summary>
        ///  Publishes a service on TCP port.
        /// </summary>
        /// <param name="serviceLocator">The HTTP service locator.</param>
        /// <param name="serviceKey">The key for the service.</param>
        /// <param name="port">The port number of the service.</param>
        /// <param name="cancellationToken">Use the token to cancel the request.</param>
        /// <returns>Returns a task that completes once the service has been published.</returns>
        /// <exception cref="HttpServiceLocatorException">Raised if there are any errors.</exception>
        /// <exception cref="OperationCanceledException">Raised if <paramref name="cancellationToken"/> is cancelled.</exception>
        public static Task PublishServiceOnPortAsync(this IHttpServiceLocator serviceLocator, string serviceKey, uint port, CancellationToken cancellationToken)
        {
            // The port is stored as an invariant-culture decimal string under "Port", so 8080
            // becomes "8080". GetServicePortAsync reads this key back in any casing and parses it
            // the same way.
            var entries = new Dictionary<string, string>();
            entries["Port"] = port.ToString(CultureInfo.InvariantCulture);
            return serviceLocator.PublishServiceAsync(serviceKey, entries, cancellationToken);
        }

        /// <summary>
        ///  Gets the TCP port number of a service.
        /// </summary>
        /// <param name="serviceLocator">The HTTP service locator</param>
        /// <param name="serviceKey">The service's key.</param>
        /// <param name="cancellationToken">Use the token to cancel the request.</param>
        /// <returns>Returns the port number of a service; otherwise returns <see langword="null"/>.</returns>
        /// <exception cref="HttpServiceLocatorException">Raised if there are any errors.</exception>
        /// <exception cref="OperationCanceledException">Raised if <paramref name="cancellationToken"/> is cancelled.</exception>
        public static async Task<uint?> GetServicePortAsync(this IHttpServiceLocator serviceLocator, string serviceKey, CancellationToken cancellationToken)
        {
            // A service that is not registered throws ArgumentException instead of returning null.
            // Null is returned only when the service exists but has no data or no port entry. The
            // existence check and the data fetch are two separate calls.
            if (!await serviceLocator.HasServiceAsync(serviceKey, cancellationToken).ConfigureAwait(false))
            {
                throw new ArgumentException("Service: \"" + serviceKey + "\" does not exist", nameof(serviceKey));
            }

            var serviceData = await serviceLocator.GetServiceDataAsync(serviceKey, cancellationToken).ConfigureAwait(false);
            if (serviceData == null)
            {
                return null;
            }

            // Any casing of "PORT" matches. If the data holds several keys that differ only by
            // case, Single throws InvalidOperationException.
            var matchingKeys = serviceData.Keys.Where(k => k.Equals("PORT", StringComparison.InvariantCultureIgnoreCase));
            if (!matchingKeys.Any())
            {
                return null;
            }

            var portEntry = matchingKeys.Single();
            var port = serviceData[portEntry];
            // uint.Parse throws if the value is not a non-negative integer or is above 4294967295.
            return uint.Parse(port, CultureInfo.InvariantCulture);
        }

        /// <summary>
        ///  Waits until a service is available.
        /// </summary>
        /// <param name="serviceLocator">The HTTP service locator.</param>
        /// <param name="serviceKey">The key for the service.</param>
        /// <param name="cancellationToken">Use the token to cancel the request.</param>
        /// <returns>Returns task that completes once the specified service is available</returns>
        /// <exception cref="HttpServiceLocatorException">Raised if there are any errors.</exception>
        /// <exception cref="OperationCanceledException">Raised if <paramref name="cancellationToken"/> is cancelled.</exception>
        public static async Task WaitForServiceAvailableAsync(this IHttpServiceLocator serviceLocator, string serviceKey, CancellationToken cancellationToken)
        {
            // This polls once a second with no upper bound. Only availability, cancellation or an
            // exception from HasServiceAsync ends the loop.
            while (!await serviceLocator.HasServiceAsync(serviceKey, cancellationToken).ConfigureAwait(false))
            {
                await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        ///  Determines whether an HTTP service locator is running.
        /// </summary>
        /// <param name="serviceLocator">The HTTP service locator.</param>
        /// <param name="cancellationToken">Use the token to cancel the request.</param>
        /// <returns>Returns true if the HTTP service locator is running; otherwise, returns false.</returns>
        /// <exception cref="OperationCanceledException">Raised if <paramref name="cancellationToken"/> is cancelled.</exception>
        public static async Task<bool> IsRunningAsync(this IHttpServiceLocator serviceLocator, CancellationToken cancellationToken)
        {
            try
            {
                // Only HttpServiceLocatorException is mapped to false. Cancellation and any other
                // exception propagate to the caller.
                return await serviceLocator.HasServiceAsync("dumpinfo?", cancellationToken).ConfigureAwait(false);
            }
            catch (HttpServiceLocatorException)
            {
                return false;
            }
        }

        /// <summary>
        ///  Gets an instance of the <see cref="IHttpServiceLocator"/> interface.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="serviceLocatorServerAddress">The server address of the HTTP service locator.</param>
        /// <returns>Instance of the HTTP service locator</returns>
#pragma warning disable CA1054 // URI-like parameters should not be strings
        public static IHttpServiceLocator GetHttpServiceLocator(this ICompositionHost host, IPAddress serviceLocatorServerAddress)
#pragma warning restore CA1054
        {
            var factory = host.GetSharedExportedValue<HttpServiceLocatorFactory>();
            // The provider's port is only used for addresses that resolve as local, because the
            // helper returns false for remote ones. Every other address gets the factory's default
            // port.
            if (IHttpServiceLocatorPortProviderHelper.TryGetIHttpServiceLocatorPortProvider(host, serviceLocatorServerAddress, out var portProvider))
            {
                return factory.CreateHttpServiceLocator(serviceLocatorServerAddress, portProvider.Port);
            }
            else
            {
                return factory.CreateHttpServiceLocator(serviceLocatorServerAddress);
            }
        }
    }
}
