/*
 * Supplies the soft front panels found through MEF import, sorted by Weight, and filters them to
 * those a device supports. It also builds one open command per panel and caches it. When the
 * command runs, it first checks the current selection. Discovered content opens by creating a
 * project from the panel's template. Otherwise the command collects target devices that exactly
 * match discovered hardware. It then looks for a process that can adopt the panel's definition
 * type to get an envoy, and finally calls the panel's OpenAsync.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.NETModuleDesign;
using NationalInstruments.NETModuleDesign.DefinitionModel;
using NationalInstruments.Restricted.SoftFrontPanel.Launcher;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemManagement.DiscoveryCatalog;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Utilities;
using NationalInstruments.ViewModel;

namespace NationalInstruments.Restricted.SoftFrontPanel.Design
{
    [Export(typeof(ISoftFrontPanelProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SoftFrontPanelProvider : ISoftFrontPanelProvider
    {
        /// <summary>
        /// Holds the sorted sequence for OrderedSoftFrontPanels; it is rebuilt only when its
        /// element count no longer equals the count of SoftFrontPanels.
        /// </summary>
        private IEnumerable<Lazy<ISoftFrontPanel>> _orderedSoftFrontPanels;

        [ImportingConstructor]
        public SoftFrontPanelProvider()
        {
        }

        /// <summary>
        /// MEF fills this with every exported ISoftFrontPanel; each Lazy creates its panel only
        /// when Value is first read.
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<ISoftFrontPanel>> SoftFrontPanels { get; private set; }

        public IEnumerable<Lazy<ISoftFrontPanel>> OrderedSoftFrontPanels
        {
            get
            {
                // Case where Software components have been added or removed since the _orderedSoftFrontPanels was last updated
                if (_orderedSoftFrontPanels == null || _orderedSoftFrontPanels.Count() != SoftFrontPanels.Count())
                {
                    // OrderBy is deferred, so each enumeration sorts again and reads every Value,
                    // which creates every panel; order is ascending Weight, and equal weights keep
                    // import order.
                    _orderedSoftFrontPanels = SoftFrontPanels.OrderBy(x => x.Value.Weight);
                }

                return _orderedSoftFrontPanels;
            }
        }

        public IEnumerable<Lazy<ISoftFrontPanel>> GetSupportedSoftFrontPanels(ISystemModelContent device)
        {
            // The filter is deferred, so IsSupportedByDevice runs each time the result is
            // enumerated.
            return OrderedSoftFrontPanels.Where(sfp => sfp.Value.IsSupportedByDevice(device));
        }

        public ICommandEx GetOpenSoftFrontPanelCommand(ISoftFrontPanel softFrontPanel, ICurator curator)
        {
            ICommandEx command;
            // The cache is keyed by panel instance, so a panel gets the same command object on
            // every call and for every curator.
            if (!_commands.TryGetValue(softFrontPanel, out command))
            {
                // Finds the document type registered for the panel's definition type; its large
                // image becomes the command's large icon.
                var definitionEditor = curator.Host.GetSharedExportedValue<IDocumentManager>().GetDocumentTypeInfo(softFrontPanel.ModelDefinitionType);
                // With no document type, nothing is cached and null is returned, so a later call
                // tries the lookup again.
                if (definitionEditor != null)
                {
                    // For a definition type whose local name is "My Panel", the UniqueId becomes
                    // "NI.SoftFrontPanel:MyPanelCommand".
                    var createCommand =
                        new ShellSelectionRelayCommand(HandleOpenSoftFrontPanel,
                            CanOpenSoftFrontPanel)
                        {
                            LabelTitle = softFrontPanel.Name,
                            UniqueId = "NI.SoftFrontPanel:" + softFrontPanel.UniqueName() + "Command",
                            SmallImageSource = softFrontPanel.IconSmall,
                            LargeImageSource = definitionEditor.LargeImage,
                            SupportsMultipleSelection = true
                        }.SetParameter(softFrontPanel);
                    // SetParameter attached the panel, which is how both handlers recover it
                    // through parameter.Parameter.
                    _commands.Add(softFrontPanel, createCommand);
                    command = createCommand;
                }
            }
            return command;
        }

        private static bool CanOpenSoftFrontPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // A selection with a blocking edit pending disables the command before anything else
            // is checked.
            if (selection.HasBlockingEditPending())
            {
                return false;
            }

            var softFrontPanel = parameter.Parameter as ISoftFrontPanel;
            if (softFrontPanel == null)
            {
                return false;
            }

            var systemModelContents = selection.GetSelectedSystemModelContents();

            // A selected chassis is handled apart from the other items, and at most one chassis
            // may be selected.
            var chassisContent = systemModelContents.OfKind<ChassisKind>();

            if (chassisContent.HasMoreThan(1))
            {
                return false;
            }

            // Every non-chassis item must itself support the panel, or the command is disabled.
            var systemModelContent = systemModelContents.Except(chassisContent).ToList();
	
			if(systemModelContent.Any(d => !softFrontPanel.IsSupportedByDevice(d)))
			{
				return false;
			}

            if (chassisContent.Any())
            {
                // A chassis stands for its rooted descendants that support the panel; if there are
                // none, the command is disabled.
                var contents = chassisContent.First().SelfAndDescendantContent.Where(m => m.IsRooted() && softFrontPanel.IsSupportedByDevice(m));
                if (!contents.Any())
                {
                    return false;
                }
                // Chassis descendants join the list used for the final discovery check. The
                // common-chassis test below still uses the original selection.
                systemModelContent.AddRange(contents);
            }

            // All matching discovery content should be in the same parent chassis
            if (!SelectionHasCommonChassisAncestor(host, systemModelContents))
                return false;

            // Restrict to environments at or below the chasis level
            return
                systemModelContent.Any(h =>
                    DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(h) != null);
        }

        /// <summary>
        /// Returns true for zero or one item. For more items, it uses the nearest chassis above the
        /// first item in the model and the nearest chassis above the first discovery match that is
        /// not null. It passes if every item lies under the model chassis, or if every item has a
        /// discovery match under the discovered chassis. Example: two modules in chassis A pass;
        /// with one module in A and one in B, the model side fails.
        /// </summary>
        internal static bool SelectionHasCommonChassisAncestor(ICompositionHost host, IEnumerable<ISystemModelContent> contents)
        {
            if (contents.HasFewerThanOrExactly(1))
            {
                return true;
            }

            // Each entry is the item's matching discovery content, or null if the item has no
            // match.
            var discoveredContents = contents.Select(HardwareMatchmaker.GetMatchingDiscoveryContent).ToArray();
            // The outer FirstOrDefault takes only the first item's result, so this is null
            // whenever the first item has no chassis ancestor.
            var parentChassis =
                contents.Select(
                    vm =>
                        vm.SelfAndAncestorContent.OfKind<ChassisKind>()
                            .FirstOrDefault())
                    .FirstOrDefault();
            var discoveredParentChassis =
                discoveredContents.WhereNotNull()
                    .Select(dm => dm.SelfAndAncestorContent.OfKind<ChassisKind>().FirstOrDefault())
                    .FirstOrDefault();

            // If neither the model nor the discovery side has a chassis, there is no common
            // ancestor.
            if (parentChassis == null && discoveredParentChassis == null)
            {
                return false;
            }

            var parentsRelevant = contents.All(vm => vm.SelfAndAncestorContent.Contains(parentChassis));
            // A single item without a discovery match fails the whole discovery side.
            var discoveredParentsRelevant =
                discoveredContents.All(dm => dm != null && dm.SelfAndAncestorContent.Contains(discoveredParentChassis));
            return parentsRelevant || discoveredParentsRelevant;
        }

        private static void HandleOpenSoftFrontPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var softFrontPanel = parameter.Parameter as ISoftFrontPanel;
            if (softFrontPanel == null)
            {
                return;
            }
            // Starts the open without waiting, so the command returns before the panel is open.
            HandleOpenSoftFrontPanelAsync(softFrontPanel, selection, host, site).IgnoreAwait();
        }

        private static Task HandleOpenSoftFrontPanelAsync(ISoftFrontPanel sfp, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var discoveredHardware = host.GetSharedExportedValue<IDiscoveryCatalog>();
            // Holds every cataloged hardware item the panel supports, whatever the selection; it
            // is passed to both open paths.
            var supportedDiscoveryContents = discoveredHardware.Hardware.Where(sfp.IsSupportedByDevice);
            // Despite the name, this holds the whole selection unfiltered; an empty selection ends
            // with a completed task.
            var supportedModelContents = selection.GetSelectedSystemModelContents().ToArray();

            if (supportedModelContents.Length == 0)
            {
                return AsyncHelpers.CompletedTask;
            }

            var curator = supportedModelContents[0].Curator;
            // If any selected item is discovered content, the panel opens as a new project made
            // from its template, and the device search below is skipped.
            if (supportedModelContents.Any(c => c.IsDiscoveredContent()))
            {
                var sfpPageViewModel = curator.Host.GetSharedExportedValue<SoftFrontPanelPluginPageViewModel>();
                return sfpPageViewModel.CreateProjectFromSoftFrontPanelTemplateAsync(sfp, supportedDiscoveryContents, supportedModelContents, sfpPageViewModel.IsProjectActive);
            }

            // Each selected chassis is replaced by its rooted descendants that support the panel.
            // Only items whose discovery content matches exactly become targets.
            var supportedChassisContents =
                supportedModelContents.OfKind<ChassisKind>().ToArray();
            var supportedDescendants = supportedChassisContents.SelectMany(c => GetDescendantsThatSupportSoftFrontPanel(c, sfp));

            // The matchmaker comes from the first selected item and is used only in the controller
            // fallback.
            var matchmaker = HardwareMatchmaker.GetMatchmaker(supportedModelContents[0]);
            var targetDevices =
                supportedModelContents.Except(supportedChassisContents)
                    .Concat(supportedDescendants)
                    .Where(HardwareMatchmaker.HasExactlyMatchingDiscoveryContent)
                    .ToArray();

            if (targetDevices.Length == 0)
            {
                return AsyncHelpers.CompletedTask;
            }

            Envoy envoy = null;
            // An envoy is looked for only when the first target is a process; otherwise OpenAsync
            // gets a null envoy.
            var process = targetDevices.FirstOrDefault() as IProcess;
            if (process != null)
            {
                var facade = process.FindSystemModelFacade();
                // Because a stack is used, the search goes depth-first. visitedRoots makes sure
                // each root process tree is searched only once, which ends the loop when
                // connectors form cycles.
                var bfsq = new Stack<IProcess>();
                var visitedRoots = new HashSet<IProcess>();
                bfsq.Push(process);
                while (envoy == null && bfsq.Any())
                {
                    var currentProcess = bfsq.Pop();
                    // The root is the topmost ancestor, the one with no Parent; the whole tree
                    // under it is searched at once.
                    var root = currentProcess.SelfAndAncestorProcesses.First(c => c.Parent == null);
                    if (!visitedRoots.Add(root))
                    {
                        continue;
                    }
                    // Takes the first process in the tree that can adopt a catalog item of the
                    // panel's definition type, and uses that process's envoy.
                    var workloadProcess = root.SelfAndDescendantProcesses.FirstOrDefault(p => CanAdoptSoftFrontPanel(p, facade, sfp.ModelDefinitionType));
                    if (workloadProcess != null)
                    {
                        envoy = workloadProcess.GetAssociatedEnvoy();
                    }
                    else
                    {
                        // When no such process exists, the search follows cables: from ports on
                        // upstream connectors to connected endpoints on downstream connectors. The
                        // parents of those endpoints are pushed so their root trees are searched
                        // next.
                        root.GetDescendantConnectedPorts()
                            .Where(p => p.Parent.IsConnectorUpstream())
                            .GetConnectedEndpoints()
                            .Where(e => e.Process.IsConnectorDownstream())
                            .ForEach(e =>
                            bfsq.Push(e.Parent));
                    }
                }
                if (envoy == null)
                {
                    // As a fallback, it takes the controller of the discovered system that holds
                    // the process. It then searches that controller's partly or exactly matched
                    // diagram processes and their descendants.
                    var controller = DiscoveredHardwareCollection.GetControllerOfSystem((IDiscoveredHardwareCollection)discoveredHardware, process);
                    if (controller != null)
                    {
                        envoy = matchmaker.GetMatchingSystemDiagramContents<ISystemModelContent>(controller, HardwareMatchStates.PartiallyOrExactlyMatched)
                            .OfType<IProcess>()
                            .SelectMany(c => c.SelfAndDescendantProcesses)
                            .FirstOrDefault(p => CanAdoptSoftFrontPanel(p, facade, sfp.ModelDefinitionType))
                            ?.GetAssociatedEnvoy();
                    }
                }
            }

            // The envoy may still be null here if neither search found a process.
            return sfp.OpenAsync(supportedDiscoveryContents, targetDevices, envoy);
        }

        /// <summary>
        /// Uses the same rooted-and-supported filter that CanOpenSoftFrontPanel applies to a
        /// chassis.
        /// </summary>
        private static IEnumerable<ISystemModelContent> GetDescendantsThatSupportSoftFrontPanel(ISystemModelContent c, ISoftFrontPanel sfp)
        {
            return c.SelfAndDescendantContent.Where(m => m.IsRooted() && sfp.IsSupportedByDevice(m));
        }

        /// <summary>
        /// Returns true when any catalog item the process can adopt has software metadata with an
        /// equal ModelDefinitionType; items without metadata are skipped through the
        /// null-conditional.
        /// </summary>
        private static bool CanAdoptSoftFrontPanel(IProcess process, IFacade facade,
            BindingKeyword modelDefinitionType)
        {
            foreach (var itemName in process.ProcessFactory.AdoptableCatalogItems(process))
            {
                var softwareMetadata =
                    SoftwareMetadata.GetFrom(facade.Catalog.GetMetadata(itemName));
                
                if (softwareMetadata?.ModelDefinitionType == modelDefinitionType)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Static, so every provider instance shares this cache. Entries are added but never
        /// removed.
        /// </summary>
        private static readonly Dictionary<ISoftFrontPanel, ICommandEx> _commands = new Dictionary<ISoftFrontPanel, ICommandEx>();
    }

    static class SoftFrontPanelExtensions
    {
        /// <summary>
        /// Supplies the whitespace-free name used in the command UniqueId.
        /// </summary>
        internal static string UniqueName(this ISoftFrontPanel sfp)
        {
            return sfp.ModelDefinitionType.LocalName.RemoveAllWhiteSpace();
        }
    }
}
