using System;
using System.Linq;
using NationalInstruments.PelnoNix;

namespace NationalInstruments.ContextualHelp
{
    /// <summary>
    /// Finds the product's web services through the routing service (NationalInstruments.Core's <see cref="RalmeMex"/>).
    /// </summary>
    public static class PelnoNixProductServices
    {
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
}
