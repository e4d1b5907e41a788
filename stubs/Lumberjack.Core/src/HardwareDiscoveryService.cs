// Stand-in for the data-logging program's core: the base of the providers' hardware discovery services, as the
// DAQmx provider's (371) discovery service derives from it, written from its calls only. When the project explorer is
// created it hands the discovery catalog's hardware to the provider, then each batch of hardware changes the catalog
// reports.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Lumberjack.Core.HardwareDiscovery
{
    /// <summary>
    /// Keeps a provider's models in step with the discovered hardware: the hardware there is when the project explorer is
    /// created, then each batch of changes (added, modified, removed hardware).
    /// </summary>
    public abstract class HardwareDiscoveryService : IProjectExplorerInitialization
    {
        protected HardwareDiscoveryService(ICompositionHost host)
        {
            Host = host;
        }

        public ICompositionHost Host { get; }

        /// <summary>The providers that answer the named properties of discovered hardware (exported by the plug-ins).</summary>
        protected IEnumerable<HardwareTopology.IHardwareInformationProvider> HardwareInformationProviders =>
            Host.GetSharedExportedValues<HardwareTopology.IHardwareInformationProvider>();

        public IList<string> HiddenFilesAndFolders { get; } = new List<string>();

        /// <summary>Hands the discovered hardware to the provider and listens for the catalog's changes.</summary>
        public void OnProjectExplorerCreated(ProjectExplorerViewModel projectExplorerViewModel)
        {
            var catalog = Host.GetSharedExportedValueOrDefault<IDiscoveryCatalog>();
            if (catalog == null)
            {
                return;
            }
            catalog.BatchHardwareUpdatesCompleted += (sender, e) => HardwareChangedAsync(e.AllUpdates).IgnoreAwait();
            InitializeConnectedHardwareAsync(catalog.Hardware).IgnoreAwait();
        }

        /// <summary>The explorer's items were validated: the hardware is not affected.</summary>
        public void OnValidateStateChanged(ProjectExplorerViewModel projectExplorerViewModel)
        {
        }

        /// <summary>Adds the hardware discovered before the provider started.</summary>
        protected abstract Task InitializeConnectedHardwareAsync(IEnumerable<ISystemModelContent> discoveredContent);

        /// <summary>Takes a batch of hardware changes (a provider passes them to <see cref="NotifyHardwareChanged"/>).</summary>
        protected abstract Task HardwareChangedAsync(IEnumerable<HardwareEventArgs> pendingHardwareEventArgs);

        protected virtual void HardwareAdded(HardwareAddedEventArgs eventArgs)
        {
        }

        protected virtual void HardwareModified(HardwareModifiedEventArgs eventArgs)
        {
        }

        protected virtual void HardwareRemoved(HardwareRemovedEventArgs eventArgs)
        {
        }

        /// <summary>Tells each change, in order, to the handler of its kind.</summary>
        protected void NotifyHardwareChanged(IEnumerable<HardwareEventArgs> pendingHardwareEventArgs)
        {
            foreach (var eventArgs in pendingHardwareEventArgs)
            {
                switch (eventArgs)
                {
                    case HardwareAddedEventArgs added:
                        HardwareAdded(added);
                        break;
                    case HardwareModifiedEventArgs modified:
                        HardwareModified(modified);
                        break;
                    case HardwareRemovedEventArgs removed:
                        HardwareRemoved(removed);
                        break;
                }
            }
        }
    }
}
