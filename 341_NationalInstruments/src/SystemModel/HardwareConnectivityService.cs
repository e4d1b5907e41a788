using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Implements <see cref="IConnectivityService" /> for hardware-oriented root-level process specifications like
    /// devices, chassis, etc.
    /// </summary>
    public class HardwareConnectivityService : IConnectivityService
    {
        /// <summary>
        /// Gets cabled neighbors for the specified process specification.
        /// </summary>
        /// <param name="content"> The specification </param>
        /// <returns> The cabled neighbors, or empty if the specification isn't a connector </returns>
        public IEnumerable<IProcess> GetConnectedNeighbors(IProcess content)
        {
            // Only connectors have cabled neighbours; any other process gives an empty sequence,
            // never null.
            if (content.IsKind<ConnectorKind>())
            {
                return GetCabledRootLevelAncestorContent(content);
            }

            return Enumerable.Empty<IProcess>();
        }

        /// <summary>
        /// Neighbours are found only through MXI ports, including reconfigurable MXI ports, which
        /// derive from them. Cables on other port kinds are ignored here.
        /// </summary>
        private IEnumerable<IProcess> GetCabledRootLevelAncestorContent(IProcess cablingPoint)
        {
            return cablingPoint.Ports.OfKind<MxiConnectorPortKind>()
                .SelectMany(p => ConnectorHelpers.GetCabledRootLevelAncestors(p));
        }
    }
}
