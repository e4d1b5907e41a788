/*
 * Builds the endpoint for an existing port at most once through Lazy, using the first
 * ExistingPortConnectionFacilitatorService on that port. Repeated calls to
 * CreateFacilitatorEndpoints return that same cached sequence of zero or one endpoint.
 */
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NationalInstruments.SystemModel
{
    internal sealed class PortConnectionFacilitator : ConnectionFacilitator
    {
        private readonly Lazy<IEnumerable<ConnectionFacilitatorEndpoint>> _endpoints;

        public PortConnectionFacilitator(IPort connectorPort)
        {
            // The factory runs on first access of Value; the default Lazy mode lets only one
            // thread run it, so Facilitator is assigned once.
            _endpoints = new Lazy<IEnumerable<ConnectionFacilitatorEndpoint>>(() => CreateFacilitatorEndpointsCore(connectorPort));
        }

        public override IEnumerable<ConnectionFacilitatorEndpoint> CreateFacilitatorEndpoints() => _endpoints.Value;

        private IEnumerable<ConnectionFacilitatorEndpoint> CreateFacilitatorEndpointsCore(IPort connectorPort)
        {
            var endpoint = connectorPort.QueryService<ExistingPortConnectionFacilitatorService>()
                .FirstOrDefault()?.GetFacilitatorEndpointForPort(connectorPort);
            // Covers both a missing service and a service that returns null for this port.
            if (endpoint is null)
            {
                return Enumerable.Empty<ConnectionFacilitatorEndpoint>();
            }
            // Assigned before the endpoint is returned, so callers always see this facilitator on
            // it.
            endpoint.Facilitator = this;
            return endpoint.ToEnumerable();
        }
    }
}
