using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>IConnectivityService implementation to determine 
    /// connectivity for Targets (to the Chassis).
    /// </summary>
    public class TargetConnectivityService : IConnectivityService
    {
        /// <inheritdoc/>
        public IEnumerable<IProcess> GetConnectedNeighbors(IProcess content)
        {
            // Neighbors are chassis found in the content's own ancestry that offer at least one
            // connectivity service, and the result is empty if there are none.
            return content.SelfAndAncestorContent.
                OfType<IProcess>().OfKind<ChassisKind>()
                .Where(x => x.QueryService<IConnectivityService>().Any());
        }
    }
}
