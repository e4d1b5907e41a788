using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// An implementation of IProcessFactoryFilter that only allows certain connectors to be adopted by an owner.
    /// </summary>
    public class ConnectorFilter : IProcessFactoryFilter
    {
        /// <summary>
        /// Held by reference, not copied, and enumerated again on every adoption check, so later
        /// changes to the caller's sequence change what is allowed.
        /// </summary>
        private readonly IEnumerable<KindName> _allowablePortKinds;

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="allowablePortKinds">The port kinds to allow</param>
        public ConnectorFilter(IEnumerable<KindName> allowablePortKinds)
        {
            _allowablePortKinds = allowablePortKinds;                      
        }

        /// <summary>
        /// An adoption policy for a process factory consumer
        /// </summary>
        /// <param name="parentProcess">The process that would adopt the child</param>
        /// <param name="childCatalogItemName">The catalog item name of the child</param>
        /// <param name="childMetadata">The catalog metadata of the child</param>
        /// <returns>True if this process should not be adopted and is filtered out of process creation</returns>
        public bool ShouldNotAdopt(IProcess parentProcess, XName childCatalogItemName, CatalogMetadata childMetadata)
        {
            ConnectorMetadata connectorMetadata = ConnectorMetadata.GetFrom(childMetadata);
            //First check to see if we are dealing with a connector at all.
            if (connectorMetadata == null)
            {
                // A child without connector metadata is not a connector, so this filter never
                // blocks it; only connectors are checked against the port kinds.
                return false;
            }

            // Matching uses IsKind, so a connector whose port kind derives from an allowed kind is
            // accepted too. An empty allow list rejects every connector.
            return !(_allowablePortKinds.Any(portKind => connectorMetadata.ConnectorPortKind.IsKind(portKind)));
        }
    }
}
