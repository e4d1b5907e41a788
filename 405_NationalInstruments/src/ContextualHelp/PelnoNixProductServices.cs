using System;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PelnoNix;

namespace NationalInstruments.ContextualHelp
{
    /// <summary>
    /// Finds the product's web services through the routing service (NationalInstruments.Core's <see cref="RalmeMex"/>).
    /// </summary>
    public static class PelnoNixProductServices
    {
        /// <summary>
        /// Gets the client key the routing service knows the application by: the one its feature set gives as a
        /// <see cref="IPelnoNixProductServicesClient"/>; null when it gives none.
        /// </summary>
        /// <param name="host">The application's composition.</param>
        /// <returns>The client key, or null.</returns>
        public static string GetRoutingServiceClientKey(ICompositionHost host)
        {
            return (host?.GetSharedExportedValueOrDefault<IApplicationFeatureSet>() as IPelnoNixProductServicesClient)?.RoutingServiceClientKey;
        }

        /// <summary>
        /// Gets the base address of a service that the routing service lists, enabled, for the application's client key
        /// (<see cref="GetRoutingServiceClientKey"/>).
        /// </summary>
        /// <param name="host">The application's composition.</param>
        /// <param name="serviceId">The service's id in the routing service.</param>
        /// <returns>The base address, or null.</returns>
        public static string GetServiceEntryPoint(ICompositionHost host, string serviceId)
        {
            return GetServiceEntryPoint(GetRoutingServiceClientKey(host), serviceId, false);
        }

        /// <summary>
        /// Gets the base address of a service that the routing service lists, enabled, for a client key.
        /// </summary>
        /// <param name="routingServiceClientKey">The client key the routing service knows the product by.</param>
        /// <param name="serviceId">The service's id in the routing service.</param>
        /// <param name="useInternalEndpoint">Whether the service's internal base address is wanted.</param>
        /// <returns>The base address; null when the key is empty, the service is not listed or the routing service can't
        /// be reached.</returns>
        public static string GetServiceEntryPoint(string routingServiceClientKey, string serviceId, bool useInternalEndpoint)
        {
            if (string.IsNullOrEmpty(routingServiceClientKey))
            {
                return null;
            }

            var service = RalmeMex.GetAvailableServiceEntryPoints(new Uri(RalmeMex.DefaultRoutingServiceUrl), routingServiceClientKey)
                .FirstOrDefault(entryPoint => entryPoint.ServiceId == serviceId);
            return useInternalEndpoint ? service?.EndpointBaseInternal : service?.EndpointBase;
        }
    }

    /// <summary>
    /// An application (its feature set) that uses the product's web services: the client key the routing service knows
    /// it by (written new from its implementers, the applications' feature sets, and its user, the search pane's web
    /// search).
    /// </summary>
    public interface IPelnoNixProductServicesClient
    {
        /// <summary>Gets the client key the routing service knows the application by.</summary>
        string RoutingServiceClientKey { get; }
    }
}
