using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel
{
    /// <summary>
    /// Used to temporarily store data about pending connections, since facilitatorEndpoints are lazy and can't be
    /// found later.
    /// </summary>
    internal class PotentialConnectionInfo
    {
        /// <summary>
        /// Constructs a new PotentialConnectionInfo with the given cable endpoints and tag along with the given target
        /// endpoint.
        /// </summary>
        /// <param name="sourceCableEndpoints">The source endpoints.</param>
        /// <param name="targetEndpoint">The target endpoint.</param>
        public PotentialConnectionInfo(IReadOnlyCollection<ConnectionFacilitatorEndpoint> sourceCableEndpoints, ConnectionFacilitatorEndpoint targetEndpoint)
        {
            SourceCableEndpoints = sourceCableEndpoints;
            TargetEndpoint = targetEndpoint;
            // The name comes from the first source endpoint with a non-empty alias, then the
            // target's; null endpoints are skipped. For sources without aliases and a target
            // aliased "X", the name is "X".
            var cableName = (from ep in sourceCableEndpoints.Append(targetEndpoint)
                             where ep != null
                             select ep.CableAliasName)
                     .FirstOrDefault(x => !string.IsNullOrEmpty(x)) ??
                 Restricted.SystemDesigner.Resources.LocalizedStrings.SystemDiagramConstants_UnknownDefaultValueDisplayName;

            CableAliasName = cableName;
        }

        /// <summary>
        /// The cables this instance connects to the target.
        /// Typically a number of single-endpoint cables.
        /// </summary>
        public IReadOnlyCollection<ConnectionFacilitatorEndpoint> SourceCableEndpoints { get; }

        /// <summary>
        /// The target of the connection.
        /// </summary>
        public ConnectionFacilitatorEndpoint TargetEndpoint { get; }

        /// <summary>
        /// The cable name for the connector role of the <see cref="SourceCableEndpoints"/>.
        /// </summary>
        public string CableAliasName { get; }
    }
}
