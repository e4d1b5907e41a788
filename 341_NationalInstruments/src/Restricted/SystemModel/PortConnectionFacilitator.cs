using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel
{
    /// <summary>
    /// A connection facilitator that treats nodes like cables for potential port and auto connection matching.
    /// </summary>
    internal class PortConnectionFacilitator : ConnectionFacilitator
    {
        /// <summary>
        /// Lazy keeps one endpoint instance per facilitator, so Facilitator assignments and
        /// identity comparisons stay stable across repeated calls.
        /// </summary>
        private Lazy<IEnumerable<ConnectionFacilitatorEndpoint>> _endpoints;

        /// <summary>
        /// Initializes a new instance of <see cref="PortConnectionFacilitator"/>
        /// </summary>
        /// <param name="connectorPort">The port to serve as the potential port on the node.</param>
        public PortConnectionFacilitator(IPort connectorPort)
        {
            _endpoints = new Lazy<IEnumerable<ConnectionFacilitatorEndpoint>>(() => CreateFacilitatorEndpointsCore(connectorPort));
        }

        /// <inheritdoc />
        public override IEnumerable<ConnectionFacilitatorEndpoint> CreateFacilitatorEndpoints()
        {
            return _endpoints.Value;
        }

        private IEnumerable<ConnectionFacilitatorEndpoint> CreateFacilitatorEndpointsCore(IPort connectorPort)
        {
            var portConnector = connectorPort.QueryService<ExistingPortConnectionFacilitatorService>()
                .FirstOrDefault()?
                .GetFacilitatorEndpointForPort(connectorPort);

            // A port with no ExistingPortConnectionFacilitatorService, or one that gives no
            // endpoint, offers nothing to connect, so the facilitator takes part in no matches.
            if (portConnector == null)
            {
                return Enumerable.Empty<ConnectionFacilitatorEndpoint>();
            }

            portConnector.Facilitator = this;

            return EnumerableHelper.ToEnumerable(portConnector);
        }
    }
}
