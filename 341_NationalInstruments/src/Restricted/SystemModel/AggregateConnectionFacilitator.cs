/*
 * Combines several connection facilitators into one. Endpoints from each inner facilitator are
 * produced in order and reassigned to this aggregate as their facilitator.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel
{
    internal class AggregateConnectionFacilitator : ConnectionFacilitator
    {
        private IReadOnlyCollection<ConnectionFacilitator> _facilitators;

        public AggregateConnectionFacilitator(IEnumerable<ConnectionFacilitator> facilitators)
        {
            // Copied to a list so the input sequence is enumerated once, at construction.
            _facilitators = facilitators.ToList();
        }

        public override IEnumerable<ConnectionFacilitatorEndpoint> CreateFacilitatorEndpoints()
        {
            // Runs lazily, so each enumeration of the result calls every inner facilitator again.
            foreach (var endpoint in _facilitators.SelectMany(f => f.CreateFacilitatorEndpoints()))
            {
                endpoint.Facilitator = this;
                yield return endpoint;
            }
        }
    }
}
