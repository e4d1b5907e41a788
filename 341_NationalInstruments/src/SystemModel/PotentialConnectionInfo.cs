/*
 * Pairs the source cable endpoints with a target endpoint and derives one cable alias name for
 * display. The alias is the first non-empty CableAliasName among the sources, in order, then the
 * target; null endpoints are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemModel
{
    internal sealed class PotentialConnectionInfo
    {
        public PotentialConnectionInfo(IReadOnlyCollection<ConnectionFacilitatorEndpoint> sourceCableEndpoints, ConnectionFacilitatorEndpoint targetEndpoint)
        {
            SourceCableEndpoints = sourceCableEndpoints;
            TargetEndpoint = targetEndpoint;

            // Example: sources with aliases null and "CAT6" and a target aliased "X" give "CAT6".
            // A null sourceCableEndpoints makes Append throw.
            var cableAliasName = sourceCableEndpoints.Append(targetEndpoint).Where(ep => ep != null).Select(ep => ep.CableAliasName)
                                                     .FirstOrDefault(x => !String.IsNullOrEmpty(x));
            // Used when no endpoint has a non-empty alias, including an empty source collection
            // with a null target.
            CableAliasName = cableAliasName ?? NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings.SystemDiagramConstants_UnknownDefaultValueDisplayName;
        }

        public IReadOnlyCollection<ConnectionFacilitatorEndpoint> SourceCableEndpoints
        {
            get;
        }

        public ConnectionFacilitatorEndpoint TargetEndpoint
        {
            get;
        }

        public String CableAliasName
        {
            get;
        }
    }
}
