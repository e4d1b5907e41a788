using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel
{
    /// <summary>
    /// A connection facilitator that provides the capability for enabling empty placeholders in the manual
    /// connection wizard.
    /// </summary>
    /// <remarks>
    /// This does not appear to create a connection between the possibility that is being manually connected and this
    /// placeholder, but instead ensures a separate connection is not being attempted (such as an automatic connection).
    /// </remarks>
    internal sealed class PlaceholderConnectionFacilitator : ConnectionFacilitator
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="systemModelContent"> An empty spot where content can be added in the system model.</param>
        public PlaceholderConnectionFacilitator(ISystemModelContent systemModelContent)
        {
            // Endpoints are not cached here; each CreateFacilitatorEndpoints call queries the
            // content's service again and yields fresh endpoints.
            SystemModelContent = systemModelContent;
        }

        /// <summary>
        /// The content to which the connection can be formed.
        /// </summary>
        public ISystemModelContent SystemModelContent { get; }

        /// <summary>
        /// Method to create a set of connection endpoints for connection facilitator.
        /// </summary>
        /// <returns>The collection of connection facilitator endpoints created.</returns>
        public override IEnumerable<ConnectionFacilitatorEndpoint> CreateFacilitatorEndpoints()
        {
            // Content without a PotentialPortsConnectionFacilitatorService, or whose service
            // returns null, yields no endpoints instead of throwing.
            foreach (var endpoint in
                SystemModelContent.QueryService<PotentialPortsConnectionFacilitatorService>()
                    .FirstOrDefault()?.GetFacilitatorEndpointsForPotentialPorts(SystemModelContent) ??
                Enumerable.Empty<ConnectionFacilitatorEndpoint>())
            {
                // Each endpoint is stamped with this facilitator so a later connection can be
                // traced back to the placeholder it came from.
                endpoint.Facilitator = this;
                yield return endpoint;
            }
        }
    }
}
