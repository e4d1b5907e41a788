/*
 * Treats as a target's neighbors the chassis, among the target and its enclosing content, whose
 * service query returns at least one connectivity service.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.SystemModel
{
    /// <summary>An <see cref="IConnectivityService"/> for connectivity of target with outer devices</summary>
    public class TargetConnectivityService : IConnectivityService
    {
        public IEnumerable<IProcess> GetConnectedNeighbors(IProcess content)
        {
            // The cast throws when content is not system model content.
            return ((ISystemModelContent)content).SelfAndAncestorContent
                .OfType<IProcess>()
                .OfKind<ChassisKind>()
                .Where(x => x.QueryService<IConnectivityService>().Any());
        }
    }
}
