/*
 * Provides the shared soft front panel service: it gathers every imported panel, sorts the panels
 * by weight, filters them by device, and builds one cached open command per panel. The command is
 * enabled only when the selection has at most one chassis, every non-chassis item is supported,
 * the items share a chassis (in the model or through matched discovered content), and at least one
 * candidate device has matching discovery content. Otherwise an info tip is attached to the
 * command's visual. Running the command opens the panel asynchronously. A selection holding
 * discovered content creates a project from a template. Any other selection has each chassis
 * replaced by its supported descendants and is opened with an envoy found by searching process
 * trees, then the system controller's matches.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SoftFrontPanel.Launcher;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.SoftFrontPanel.Design
{
    /// <summary>
    /// Provides support for updating SFPs based on project changes
    /// </summary>
    [Export(typeof(ISoftFrontPanelProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class SoftFrontPanelProvider : ISoftFrontPanelProvider
    {
        /// <summary>
        /// Caches commands by panel. It is static, so every instance shares it, and entries are
        /// only added, never removed here.
        /// </summary>
        private static readonly Dictionary<ISoftFrontPanel, ICommandEx> _commands = new Dictionary<ISoftFrontPanel, ICommandEx>();
        /// <summary>
        /// Help link attached to the info tip when no selected device is matched to discovered
        /// hardware.
        /// </summary>
        private static readonly string _configureDeviceMatchHelpUri = "https://help.example/r/configmatchsysdes";
        /// <summary>
        /// Holds a deferred OrderBy query rather than a list, so each enumeration sorts again and
        /// reads every panel's Weight.
        /// </summary>
        private IEnumerable<Lazy<ISoftFrontPanel>> _orderedSoftFrontPanels;

        /// <summary>
        /// Export all instances of <see cref="ISoftFrontPanel"/>.
        /// </summary>
        [ImportingConstructor]
        public SoftFrontPanelProvider()
        {
        }

        /// <inheritdoc/>
        [ImportMany]
        public IEnumerable<Lazy<ISoftFrontPanel>> SoftFrontPanels { get; private set; }

        /// <inheritdoc/>
        public IEnumerable<Lazy<ISoftFrontPanel>> OrderedSoftFrontPanels
        {
            get
            {
                // Rebuilt when nothing is cached or the import count differs, e.g. recomposition
                // raising 3 panels to 4. A swap that keeps the same count keeps the cached query.
                // Counting the cached query runs the sort, which creates each panel's Value.
                if (_orderedSoftFrontPanels is null || _orderedSoftFrontPanels.Count() != SoftFrontPanels.Count())
                {
                    // Ascending weight puts lower weights first. Panels with equal weight keep
                    // their import order because OrderBy is stable.
                    _orderedSoftFrontPanels = SoftFrontPanels.OrderBy(x => x.Value.Weight);
                }

                return _orderedSoftFrontPanels;
            }
        }

        /// <inheritdoc/>
        public IEnumerable<Lazy<ISoftFrontPanel>> GetSupportedSoftFrontPanels(ISystemModelContent device)
        {
            // Keeps the weight order and stays deferred, so the device check runs each time the
            // result is enumerated.
            return OrderedSoftFrontPanels.Where(sfp => sfp.Value.IsSupportedByDevice(device));
        }

        /// <inheritdoc/>
        public ICommandEx GetOpenSoftFrontPanelCommand(ISoftFrontPanel softFrontPanel, ICurator curator)
        {
            // The cache key is only the panel. A later call with another curator gets the command
            // built with the first curator's document type info.
            if (!_commands.TryGetValue(softFrontPanel, out var command))
            {
                var documentTypeInfo = curator.Host.GetSharedExportedValue<IDocumentManager>().GetDocumentTypeInfos(info => info.ModelDefinitionType == softFrontPanel.ModelDefinitionType).FirstOrDefault();
                // With no matching document type, nothing is cached and null is returned, so the
                // next call tries again.
                if (documentTypeInfo != null)
                {
                    var shellCommand = new ShellSelectionRelayCommand(HandleOpenSoftFrontPanel, CanOpenSoftFrontPanel)
                    {
                        LabelTitle = softFrontPanel.Name,
                        UniqueId = "NI.SoftFrontPanel:" + softFrontPanel.UniqueName() + "Command",
                        SmallImageSource = softFrontPanel.IconSmall,
                        LargeImageSource = (ImageSource)documentTypeInfo.LargeImage,
                        MultipleSelectionBehavior = MultipleSelectionSupport.Enabled,
                    };

                    // Binds the panel as the command parameter, which both handlers read back from
                    // parameter.Parameter.
                    command = shellCommand.SetParameter(softFrontPanel);
                    _commands.Add(softFrontPanel, command);
                }
            }

            // Null when no document type matched the panel's model definition type.
            return command;
        }

        private static bool CanOpenSoftFrontPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (selection.HasBlockingEditPending())
            {
                return false;
            }

            if (!(parameter.Parameter is ISoftFrontPanel softFrontPanel))
            {
                return false;
            }

            // Chassis are checked apart from devices because a chassis stands for the supported
            // devices inside it.
            var selectedContents = selection.GetSelectedSystemModelContents();
            var chassis = selectedContents.OfKind<ChassisKind>();
            // Two or more selected chassis disable the command.
            if (chassis.HasMoreThan(1))
            {
                return false;
            }

            var deviceSelection = selectedContents.Except(chassis).ToList();
            // Every non-chassis item must be supported. For example, one unsupported module among
            // three disables the command.
            if (deviceSelection.Any(d => !softFrontPanel.IsSupportedByDevice(d)))
            {
                return false;
            }

            // The single chassis must hold at least one rooted, supported item in itself or its
            // descendants. Those items join the candidate devices.
            if (chassis.Any())
            {
                var deviceToAdd = chassis.First().SelfAndDescendantContent.Where(m => m.IsRooted() && softFrontPanel.IsSupportedByDevice(m));
                if (!deviceToAdd.Any())
                {
                    return false;
                }

                deviceSelection.AddRange(deviceToAdd);
            }

            // Checks the original selection, chassis included, not the expanded device list.
            if (!SelectionHasCommonChassisAncestor(selectedContents))
            {
                return false;
            }

            // At least one candidate must match discovery content. An unmatched selection stays
            // disabled and shows the info tip.
            var canRun = deviceSelection.Any(h => DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(h) != null);
            if (!canRun && parameter.AssociatedVisual is FrameworkElement element)
            {
                var infoTipProvider = new CustomInfoTipProvider(string.Empty, LocalizedStrings.UnmatchedHardwareInfoTip, _configureDeviceMatchHelpUri);
                InfoTipFramework.SetupInfoTip(element, infoTipProvider);
            }

            return canRun;
        }

        /// <summary>
        /// Checks if all contents are descendants or descendant matched by the same chassis.
        /// </summary>
        /// <param name="contents"> The contents to check.</param>
        /// <returns><see langword="true"/> if all contents are a descendant or descendant match of the same chassis.</returns>
        internal static bool SelectionHasCommonChassisAncestor(IEnumerable<ISystemModelContent> contents)
        {
            // Zero or one item always counts as sharing a chassis.
            if (contents.HasFewerThanOrExactly(1))
            {
                return true;
            }

            // One discovered match per item, in the same order, with null where an item is
            // unmatched.
            var matchedContent = contents.Select(HardwareMatchmaker.GetMatchingDiscoveryContent<ISystemModelContent>).ToArray();

            // The model reference is the nearest chassis of the first item only. If that item has
            // none, the result is null even when later items have one.
            var parentChassis = contents.Select(vm => vm.SelfAndAncestorContent.OfKind<ChassisKind>().FirstOrDefault())
                                      .FirstOrDefault();

            // The discovered reference is the chassis of the first non-null match.
            var discoveredParentChassis = matchedContent.WhereNotNull()
                                                          .Select(dm => dm.SelfAndAncestorContent.OfKind<ChassisKind>().FirstOrDefault())
                                                          .FirstOrDefault();

            // With no reference chassis on either side, the items cannot share one.
            if (parentChassis is null && discoveredParentChassis is null)
            {
                return false;
            }

            var allFromSameChassis = contents.All(vm => vm.SelfAndAncestorContent.Contains(parentChassis));
            // Every item needs a match for this branch. One unmatched item makes it false.
            var allDiscoveredFromSameChassis = matchedContent.All(dm => dm != null && dm.SelfAndAncestorContent.Contains(discoveredParentChassis));

            // Either side is enough. For example, modules under two different model chassis pass
            // if all match discovered modules under one chassis.
            return allFromSameChassis || allDiscoveredFromSameChassis;
        }

        private static void HandleOpenSoftFrontPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter.Parameter is ISoftFrontPanel softFrontPanel)
            {
                // Fire-and-forget. The label is passed to IgnoreAwait so the task is not awaited
                // here.
                HandleOpenSoftFrontPanelAsync(softFrontPanel, selection, host).IgnoreAwait("HandleOpenSoftFrontPanel");
            }
        }

        private static System.Threading.Tasks.Task HandleOpenSoftFrontPanelAsync(ISoftFrontPanel softFrontPanel, IEnumerable<IViewModel> selection, ICompositionHost host)
        {
            var discoveryCatalog = host.GetSharedExportedValue<IDiscoveryCatalog>();
            // Deferred filter over the catalog hardware, passed unevaluated to both open paths.
            var supportedHardware = discoveryCatalog.Hardware.Where(softFrontPanel.IsSupportedByDevice);

            var selectedContents = selection.GetSelectedSystemModelContents().ToArray();
            if (selectedContents.Length == 0)
            {
                return AsyncHelpers.CompletedTask;
            }

            // If any item is discovered content, the whole selection goes to the template path,
            // along with whether a project is active.
            if (selectedContents.Any(c => c.IsDiscoveredContent()))
            {
                var softFrontPanelPluginPageViewModel = host.GetSharedExportedValue<SoftFrontPanelPluginPageViewModel>();
                return softFrontPanelPluginPageViewModel.CreateProjectFromSoftFrontPanelTemplateAsync(softFrontPanel, supportedHardware, selectedContents, softFrontPanelPluginPageViewModel.IsProjectActive);
            }

            var chassis = selectedContents.OfKind<ChassisKind>().ToArray();
            var descendants = chassis.SelectMany(c => GetDescendantsThatSupportSoftFrontPanel(c, softFrontPanel));

            // Replace the chassis with its supported descendants to avoid creating a SFP for the chassis itself
            var selectedContentsToProcess = selectedContents.Except(chassis).Concat(descendants)
                                                                .Where(c => c.GetMatchingDiscoveryContent() != null);
            // Only items matched to discovery content are opened. If none remain, nothing happens.
            var contentsToProcess = selectedContentsToProcess.ToArray();
            if (contentsToProcess.Length == 0)
            {
                return AsyncHelpers.CompletedTask;
            }

            // The envoy is searched from the first item only. If that item is not an IProcess, a
            // null envoy is passed.
            var device = contentsToProcess.FirstOrDefault() as IProcess;
            var envoy = device is null ? null : FindParentOrControllerEnvoy(softFrontPanel, discoveryCatalog, device);

            return softFrontPanel.OpenAsync(supportedHardware, contentsToProcess, envoy);
        }

        private static Envoy FindParentOrControllerEnvoy(ISoftFrontPanel softFrontPanel, IDiscoveryCatalog discoveryCatalog, IProcess device)
        {
            // The facade is taken once from the starting device and used to read catalog metadata
            // for every visited process.
            var facade = device.FindSystemModelFacade();

            var toVisit = new Stack<IProcess>();
            var visitedRoots = new HashSet<IProcess>();
            toVisit.Push(device);

            Envoy envoy = null;
            while (envoy is null && toVisit.Any())
            {
                var process = toVisit.Pop();
                // Each visited process is lifted to its parentless root, so a whole tree is
                // searched at once.
                var rootment = process.SelfAndAncestorProcesses.First(c => c.Parent is null);
                // Add returns false for a root already seen, which skips repeated trees and stops
                // connection cycles.
                if (!visitedRoots.Add(rootment))
                {
                    continue;
                }

                // The first adopter in self-then-descendant order wins.
                process = rootment.SelfAndDescendantProcesses.FirstOrDefault(p => CanAdoptSoftFrontPanel(p, facade, softFrontPanel.ModelDefinitionType));

                if (process != null)
                {
                    envoy = process.GetAssociatedEnvoy();
                }
                else
                {
                    // When the tree has no adopter, the search follows connections from upstream
                    // connectors to downstream devices and visits them depth-first. Each root tree
                    // is searched only once, so a loop of connections ends the search.
                    var downStreamDeviceConnections = rootment.GetDescendantConnectedPorts()
                                                              .Where(p => p.Parent.IsConnectorUpstream())
                                                              .GetConnectedEndpoints()
                                                              .Where(e => e.Process.IsConnectorDownstream());

                    foreach (var connectedPort in downStreamDeviceConnections)
                    {
                        // Pushes the connected endpoint's parent process. A stack makes the last
                        // pushed device the next one visited.
                        toVisit.Push(connectedPort.Parent);
                    }
                }
            }

            // Try to find the envoy based upon the available discovered programmable elements matching the selected contents
            if (envoy is null && discoveryCatalog.GetControllerOfSystem(device) is ISystemModelContent controller)
            {
                // Fallback when no tree has an adopter: it searches the diagram contents matched,
                // partially or exactly, to the device's controller, and their descendants, for the
                // first adopter.
                envoy = HardwareMatchmaker.GetMatchmaker(device).GetMatchingSystemDiagramContents<ISystemModelContent>(controller, HardwareMatchStates.PartiallyOrExactlyMatched).OfType<IProcess>()
                                        .SelectMany(c => c.SelfAndDescendantProcesses)
                                        .FirstOrDefault(p => CanAdoptSoftFrontPanel(p, facade, softFrontPanel.ModelDefinitionType))?
                                        .GetAssociatedEnvoy();
            }

            // Null when neither search finds an adopter.
            return envoy;
        }

        private static IEnumerable<ISystemModelContent> GetDescendantsThatSupportSoftFrontPanel(ISystemModelContent c, ISoftFrontPanel softFrontPanel)
        {
            // Same rule as the enable check: rooted contents, the chassis itself included, that
            // the panel supports.
            return c.SelfAndDescendantContent.Where(m => m.IsRooted() && softFrontPanel.IsSupportedByDevice(m));
        }

        private static bool CanAdoptSoftFrontPanel(IProcess process, IFacade facade, BindingKeyword modelDefinitionType)
        {
            // True when any adoptable catalog item's software metadata has the given model
            // definition type. Items without metadata are skipped, and an empty list gives false.
            foreach (var item in process.ProcessFactory.AdoptableCatalogItems(process))
            {
                var softwareMetadata = SoftwareMetadata.GetFrom(facade.Catalog.GetMetadata(item));
                if (softwareMetadata != null && softwareMetadata.ModelDefinitionType == modelDefinitionType)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
