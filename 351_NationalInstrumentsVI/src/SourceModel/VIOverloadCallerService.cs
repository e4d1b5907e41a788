/*
 * Provides the overload caller service for VI envoys. The factory builds the service through the
 * composition host. The service hands each query on: instance lookups go to the node overloads
 * cache of a composition host, and target scope lookups go to VIOverloadCallerHelper.
 */
using Foundation;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Threading.Tasks;
using JetBrains.Annotations;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Compiler;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Exported service factory for <see cref="IOverloadCallerService"/>.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IOverloadCallerService))]
    [ProvidedInterface(typeof(IOverloadCallerService))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public class VIOverloadCallerServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<VIOverloadCallerService>();
        }
    }

    /// <summary>
    /// Envoy service for the VI overload caller
    /// </summary>
    internal class VIOverloadCallerService : EnvoyService, IOverloadCallerService
    {
        /// <inheritdoc/>>
        public virtual Task<OverloadInstanceInfoContainer> GetValidOverloadInstancesAsync(
            Node node,
            OverloadInstanceTypes types)
        {
            // The query uses the node's own host and overload group. The requested instance types
            // are passed through to the cache unchanged.
            return node.Host.GetNodeOverloadsCache().GetValidOverloadInstancesAsync(node, node.NodeOverloadGroup, types);
        }

        /// <inheritdoc/>>
        public virtual ITargetScopeService GetTargetScopeForOverload(Node node)
        {
            // This can return null, because the helper returns null for a node with no referencing
            // envoy. The method is virtual, so a subclass can replace the lookup.
            return VIOverloadCallerHelper.GetTargetScopeForOverload(node);
        }

        /// <inheritdoc/>
        public Task<Dictionary<string, List<IOverloadInstanceInfo>>> GetAllOverloadInstancesAsync(ICompositionHost host, Node currentNode)
        {
            // Unlike the method above, this takes the host as an argument instead of reading
            // node.Host. It returns all overload instances grouped by string key, with no filter
            // on instance types.
            return host.GetNodeOverloadsCache().GetAllOverloadInstancesAsync(currentNode);
        }
    }
}
