using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Combines multiple <see cref="ConnectionFacilitator"/>s in order to create
    /// domain connections from ConnectiorServices created by those implementations.
    /// </summary>
    internal sealed class AggregateConnectionFacilitator : ConnectionFacilitator
    {
        private readonly IReadOnlyCollection<ConnectionFacilitator> _facilitators;

        public AggregateConnectionFacilitator(IEnumerable<ConnectionFacilitator> facilitators)
        {
            // The facilitators are copied to a list once, so later changes to the source sequence
            // are not seen.
            _facilitators = facilitators.ToList();
        }

        /// <inheritdoc />
        public override IEnumerable<ConnectionFacilitatorEndpoint> CreateFacilitatorEndpoints()
        {
            // Endpoints come from every wrapped facilitator in order, and the sequence is lazy, so
            // each new enumeration creates fresh endpoints.
            foreach (var session in _facilitators.SelectMany(f => f.CreateFacilitatorEndpoints()))
            {
                // Inject ourselves as the owner of this service
                session.Facilitator = this;
                // Each endpoint is re-owned by this aggregate, so connections made from it go
                // through the aggregate rather than the inner facilitator.
                yield return session;
            }
        }
    }
}
