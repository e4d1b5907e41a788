using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.MocCommon.Errors;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The Envoy Service class.
    /// </summary>
    internal class VIOverloadCallerService : EnvoyService, IOverloadCallerService
    {
        /// <summary>
        /// Gets the valid overload instances for a node.
        /// </summary>
        /// <param name="node">The node to get the valid overload instances for.</param>
        /// <param name="types">The specific types of nodes that can be overloaded.</param>
        /// <returns>Asynchronous task returning a container of OverloadInstanceInfo objects.</returns>
        public virtual Task<OverloadInstanceInfoContainer> GetValidOverloadInstancesAsync(Node node, OverloadInstanceTypes types)
        {
            // Lookup is delegated to VIOverloadCallerHelper; this override point lets subclasses
            // change it.
            return VIOverloadCallerHelper.GetValidOverloadInstancesAsync(node, types);
        }

        /// <summary>
        /// Gets the target scope service of the VI Node.
        /// </summary>
        /// <param name="node">Node for which the target scope service needs to be returned.</param>
        /// <returns>Target scope service of the node.</returns>
        public virtual ITargetScopeService GetTargetScopeForOverload(Node node)
        {
            return VIOverloadCallerHelper.GetTargetScopeForOverload(node);
        }

        /// <summary>
        /// Gets all the overload instances from the current node's VI.
        /// </summary>
        /// <param name="host">The Composition Host instance.</param>
        /// <param name="currentNode">The current Node instance.</param>
        /// <returns>A dictionary of overload instance info for each overload.</returns>
        public Task<Dictionary<string, List<IOverloadInstanceInfo>>> GetAllOverloadInstancesAsync(ICompositionHost host, Node currentNode)
        {
            // Defer to the overload caller helper here.
            return VIOverloadCallerHelper.GetAllOverloadInstancesAsync(currentNode, host);
        }
    }
}
