/*
 * Abstract source of connection endpoints for potential ports of a given content.
 */
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.SystemModel
{
    public abstract class PotentialPortsConnectionFacilitatorService
    {
        /// <summary>
        /// PlaceholderConnectionFacilitator consumes this and treats a null result as empty.
        /// </summary>
        public abstract IEnumerable<ConnectionFacilitatorEndpoint> GetFacilitatorEndpointsForPotentialPorts(ISystemModelContent content);
    }
}
