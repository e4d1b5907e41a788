/*
 * Registers one shared discovery manager with MEF under both IDiscoveryManager and
 * IDeploymentManager, so both imports resolve to the same instance. All behavior comes from
 * DiscoveryManagerBase, which receives the host, both catalogs and every exported back-end
 * factory.
 */
#region Using Directives

using Foundation;
using JetBrains.Annotations;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System.Collections.Generic;
using System.ComponentModel.Composition;

#endregion

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// Preserve keeps all members from being removed by the linker.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IDiscoveryManager))]
    [Export(typeof(IDeploymentManager))]
    internal class DiscoveryManager : DiscoveryManagerBase
    {
        [ImportingConstructor]
        public DiscoveryManager(ICompositionHost host, IDiscoveryCatalog discoveryCatalog, ICatalog catalog, [ImportMany] IEnumerable<IDiscoveryBackEndFactory> backEndFactories) : base(host, discoveryCatalog, catalog, backEndFactories)
        {
        }
    }
}
