/*
 * Exposes the inherited DiscoveryManagerBase behaviour to MEF under three service contracts.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// With the shared creation policy, imports of any of the three contracts receive one instance
    /// per container.
    /// </summary>
    [Preserve(AllMembers = true)]
    [Export(typeof(IDiscoveryManager))]
    [Export(typeof(IDeploymentManager))]
    [Export(typeof(IDisconnectedResourceRefresh))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class DiscoveryManager : DiscoveryManagerBase
    {
        /// <summary>
        /// ImportMany gathers every exported back-end factory, and all imports pass straight to the
        /// base.
        /// </summary>
        [ImportingConstructor]
        public DiscoveryManager(ICompositionHost host, IDiscoveryCatalog discoveryCatalog, ICatalog catalog, [ImportMany] IEnumerable<IDiscoveryBackEndFactory> backEndFactories) 
            : base(host, discoveryCatalog, catalog, backEndFactories)
        {
        }
    }
}
