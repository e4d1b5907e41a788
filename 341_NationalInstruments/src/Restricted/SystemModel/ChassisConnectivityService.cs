using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.SystemModel
{
    ///<summary>An <see cref="IConnectivityService"/> for connectivity of chassis with other chassis</summary>
    public class ChassisConnectivityService : IConnectivityService
    {
        /// <summary>
        /// Includes the chassis itself when it offers an IConnectivityService. Only processes with
        /// at least one such service are returned; any other process is left out.
        /// </summary>
        public IEnumerable<IProcess> GetConnectedNeighbors(IProcess content) => content.SelfAndDescendantProcesses.Where(x => x.QueryService<IConnectivityService>().FirstOrDefault() != null);
    }
}
