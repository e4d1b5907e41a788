using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// A connectivity service that determines any process that has a process with a connectivity service as connected.
    /// </summary>
    public class ChassisConnectivityService : IConnectivityService
    {
        /// <inheritdoc/>
        public IEnumerable<IProcess> GetConnectedNeighbors(IProcess content)
        {
            // The content itself is included, so a chassis that has a connectivity service always
            // lists itself among its neighbors.
            return content.SelfAndDescendantProcesses.Where(x => x.QueryService<IConnectivityService>().FirstOrDefault() != null);
        }
    }
}
