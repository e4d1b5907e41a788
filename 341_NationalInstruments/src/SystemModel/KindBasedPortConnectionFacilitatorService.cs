namespace NationalInstruments.SystemModel
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// A generic <see cref="ExistingPortConnectionFacilitatorService"/> which allows
    /// connections between specified types.
    /// </summary>
    public class KindBasedPortConnectionFacilitatorService : ExistingPortConnectionFacilitatorService
    {
        /// <summary>
        /// The same collection is handed to every endpoint this service creates, so it is shared
        /// rather than copied.
        /// </summary>
        private readonly IReadOnlyCollection<KindInfo> _compatibleKinds;
        private readonly bool _supportsBranchedCables;

        /// <summary>
        /// Initializes a new instance of the <see cref="KindBasedPortConnectionFacilitatorService"/> class.
        /// </summary>
        /// <param name="compatibleKinds">The kind of other ports to which this port can be connected.</param>
        public KindBasedPortConnectionFacilitatorService(params KindInfo[] compatibleKinds)
            :
            this(compatibleKinds, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KindBasedPortConnectionFacilitatorService"/> class.
        /// </summary>
        /// <param name="compatibleKinds">The kind of other ports to which this port can be connected.</param>
        /// <param name="supportsBranchedCables"><see langword="true"/> if port will support branched cables; otherwise, <see langword="false"/>.</param>
        public KindBasedPortConnectionFacilitatorService(IReadOnlyCollection<KindInfo> compatibleKinds, bool supportsBranchedCables)
        {
            // The collection is stored as given; a null here would only fail later, when an
            // endpoint calls CanConnect.
            this._compatibleKinds = compatibleKinds;
            this._supportsBranchedCables = supportsBranchedCables;
        }

        /// <inheritdoc />
        public override ConnectionFacilitatorEndpoint GetFacilitatorEndpointForPort(IPort connectorPort)
            => new KindBasedConnectionFacilitatorEndpoint(connectorPort, this._compatibleKinds, this._supportsBranchedCables);
    }

    /// <summary>
    /// Represents an endpoint of a <see cref="KindBasedPortConnectionFacilitatorService"/>.
    /// </summary>
    public class KindBasedConnectionFacilitatorEndpoint : ConnectionFacilitatorEndpoint
    {
        private readonly IReadOnlyCollection<KindInfo> _compatibleKinds;

        /// <summary>
        /// Initializes a new instance of the <see cref="KindBasedConnectionFacilitatorEndpoint"/> class.
        /// </summary>
        /// <param name="connectorPort">The connector port.</param>
        /// <param name="compatibleKinds">The kind of other ports to which this port can be connected.</param>
        /// <param name="supportsBranchedCables">Whether the connector supports branched cables.</param>
        public KindBasedConnectionFacilitatorEndpoint(IPort connectorPort, IReadOnlyCollection<KindInfo> compatibleKinds, bool supportsBranchedCables)
            :
            base(connectorPort)
        {
            this._compatibleKinds = compatibleKinds;
            // Each endpoint keeps its own copy of the branched-cable flag taken from the service.
            this.SupportsBranchedCables = supportsBranchedCables;
        }

        /// <inheritdoc />
        public override bool SupportsBranchedCables { get; }

        /// <inheritdoc />
        public override bool CanConnect(ConnectionFacilitatorEndpoint other)
        {
            // Compatibility is one-sided: it depends only on this endpoint's list and the other
            // port's kind, so A may accept B while B rejects A.
            var otherConnectorKind = other.ConnectorPortKind;
            // Each entry is checked against the kind hierarchy, so a port whose kind derives from
            // a listed kind also connects; an empty list rejects every port.
            return this._compatibleKinds.Any(k => otherConnectorKind.IsKind(k));
        }
    }
}
