/*
 * Supplies connection endpoints for ports that do not exist yet by asking the content's
 * PotentialPortsConnectionFacilitatorService, then stamps each endpoint with this facilitator.
 * Nothing is cached, so each enumeration queries the service again.
 */
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemModel
{
    internal sealed class PlaceholderConnectionFacilitator : ConnectionFacilitator
    {
        public PlaceholderConnectionFacilitator(ISystemModelContent systemModelContent)
        {
            SystemModelContent = systemModelContent;
        }

        public ISystemModelContent SystemModelContent { get; }

        public override IEnumerable<ConnectionFacilitatorEndpoint> CreateFacilitatorEndpoints()
        {
            // Only the first registered service is used; with no service, or a null result, the
            // sequence is empty.
            var endpoints = SystemModelContent.QueryService<PotentialPortsConnectionFacilitatorService>()
                .FirstOrDefault()?.GetFacilitatorEndpointsForPotentialPorts(SystemModelContent)
                ?? Enumerable.Empty<ConnectionFacilitatorEndpoint>();
            foreach (var endpoint in endpoints)
            {
                // Set lazily as the iterator is walked, so endpoints not yet enumerated still have
                // their previous Facilitator.
                endpoint.Facilitator = this;
                yield return endpoint;
            }
        }
    }
}
