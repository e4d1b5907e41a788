/*
 * Adds VISA instrument identification commands to the configuration pane of system diagram content
 * and runs them in modal dialogs. IsSupportedContent chooses one of four static commands from the
 * content's kind: identify for a downstream GPIB connector or a serial connector, and refresh for
 * GPIB or serial resources. Each command's Can handler finds the selected discovery content and
 * stores what its On handler needs in parameter.Parameter. The On handlers read that value back.
 * GPIB handlers give the dialog a native discovery call plus a check that refreshes the discovery
 * catalog and looks for a matching resource. Serial handlers give it the native serial identify
 * function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Design.SourceModel.ComponentModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesigner.SystemModel;
using LocalizedStrings = NationalInstruments.Visa.SystemDesigner.LocalizedStrings;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemDiagram
{
    internal sealed class VisaIdentificationCommandContentService : CommandContentService
    {
        /// <summary>
        /// Shell command to identify GPib instruments.
        /// </summary>
        public static readonly ICommandEx IdentifyGpib = new ShellSelectionRelayCommand(OnIdentifyGpib, CanIdentifyGpib)
        {
            UniqueId = "NI:VISA:IdentifyGpibCommand",
            LabelTitle = LocalizedStrings.IdentifyGpibInstruments,
            SupportsMultipleSelection = false,
            Weight = 0.99,
        };

        /// <summary>
        /// Shell command to identify serial instruments.
        /// </summary>
        public static readonly ICommandEx IdentifySerial = new ShellSelectionRelayCommand(OnIdentifySerial, CanIdentifySerial)
        {
            UniqueId = "NI:VISA:IdentifySerialCommand",
            LabelTitle = LocalizedStrings.IdentifyInstrument,
            SupportsMultipleSelection = false,
            Weight = 0.99,
        };

        /// <summary>
        /// Shell command to refresh GPIB instrument identities.
        /// </summary>
        public static readonly ICommandEx RefreshIdentityGpib =
            new ShellSelectionRelayCommand(OnRefreshIdentityGpib, CanRefreshIdentityGpib)
            {
                UniqueId = "NI:VISA:RefreshIdentityGpibCommand",
                LabelTitle = LocalizedStrings.RefreshIdentity,
                SupportsMultipleSelection = false,
                Weight = 0.99,
            };

        /// <summary>
        /// Shell command to refresh serial instrument identities.
        /// </summary>
        public static readonly ICommandEx RefreshIdentitySerial =
            new ShellSelectionRelayCommand(OnRefreshIdentitySerial, CanRefreshIdentitySerial)
            {
                UniqueId = "NI:VISA:RefreshIdentitySerialCommand",
                LabelTitle = LocalizedStrings.RefreshIdentity,
                SupportsMultipleSelection = false,
                Weight = 0.99,
            };

        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context,
            ISystemModelContent content)
        {
            // Both are filled by IsSupportedContent; command is non-null whenever it returns true.
            ICommandEx indentifyCommand;
            ICommandEx identifyCommandGroup;

            if (!IsSupportedContent(content, out indentifyCommand, out identifyCommandGroup))
                return;

            // A null group marks the two identify commands, which sit alone in the pane header.
            // The refresh commands go into a group in the pane body.
            if (identifyCommandGroup == null)
            {
                using (context.AddConfigurationPaneHeaderContent())
                {
                    context.Add(indentifyCommand);
                }
            }
            else
            {
                using (context.AddConfigurationPaneContent())
                {
                    using (context.AddGroup(identifyCommandGroup, CategoryLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(indentifyCommand);
                    }
                }
            }
        }

        /// <summary>
        /// The checks run in order and the first match wins. Content with no matching discovery
        /// content gets no command, whatever its kind.
        /// </summary>
        private static bool IsSupportedContent(ISystemModelContent content, out ICommandEx command,
            out ICommandEx group)
        {
            command = null;
            group = null;

            if (DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content) == null)
                return false;

            if (KindUtilities.IsKind<GpibConnectorKind>(content) && ConnectorHelpers.IsConnectorDownstream(content))
            {
                command = IdentifyGpib;
                return true;
            }

            // The null check on Parent comes before the cast, so the cast only runs on an existing
            // parent. Serial connectors under a VISA serial resource get no identify command.
            if (KindUtilities.IsKind<SerialConnectorKind>(content) &&
                content.Parent != null &&
                !KindUtilities.IsKind<VisaSerialResourceKind>((ISystemModelContent)content.Parent))
            {
                command = IdentifySerial;
                return true;
            }

            // Both refresh cases share IdentityCommands.Group, which sends them down the grouped
            // branch of CreateConfigurationPaneCommandContentCore.
            if (KindUtilities.IsKind<VisaGpibResourceKind>(content))
            {
                group = IdentityCommands.Group;
                command = RefreshIdentityGpib;
                return true;
            }

            if (KindUtilities.IsKind<VisaSerialResourceKind>(content))
            {
                group = IdentityCommands.Group;
                command = RefreshIdentitySerial;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the nearest GPIB controller among the selected content and its ancestors, then
        /// turns its alias into an interface name for OnIdentifyGpib. For example, the alias
        /// "GPIB0" becomes "GPIB0::INTFC". It returns false when there is no selection or no
        /// controller, because FindGpibControllerContent returns null for null input.
        /// </summary>
        private static bool CanIdentifyGpib(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            string alias = string.Empty;
            var discoveryContent = FindDiscoveryContent(selection);

            var controllerContent = FindGpibControllerContent(discoveryContent);

            // Short-circuits, so TryGetValue runs only when a controller was found.
            var result = controllerContent != null && controllerContent.TryGetValue(DiscoverySymbols.HardwareAlias, out alias);
            if (result)
                parameter.Parameter = alias + "::INTFC";

            return result;
        }

        /// <summary>
        /// Reads the interface name that CanIdentifyGpib stored in parameter.Parameter. It builds
        /// the dialog label from the ancestors' aliases and appends the model name in parentheses
        /// when present, so a model "X" adds " (X)".
        /// </summary>
        private static void OnIdentifyGpib(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var discoveryContent = FindDiscoveryContent(selection);
            if (discoveryContent == null)
                return;

            // build a label for the selected interface
            string labelFromAncestorPathForContent = GetLabelFromAncestorPathForContent(discoveryContent);

            string modelName;
            if (discoveryContent.TryGetValue(SystemModel.Symbols.ModelName, out modelName) &&
                !string.IsNullOrEmpty(modelName))
            {
                labelFromAncestorPathForContent += string.Format(" ({0})", modelName);
            }

            // create delegate that scans the local system for instruments on the selected controller
            string interfaceName = (string)parameter.Parameter;
            // Only captures interfaceName here; the native scan runs when the view model invokes
            // the delegate.
            Func<int> identifyAllCommand = () => VisaHardwareDiscoveryWrapper.FindAndIdentifyGpibInstruments(interfaceName);

            // create a predicate to test if a resource in the catalog is managed by this controller
            Func<ISystemModelContent, bool> resourceMatchingPredicate = content => ContentHasInterfaceName(content, interfaceName);

            // logic for refreshing discovery on all GPIB instruments and checking to see if a matching one is found
            var systemUniqueId = discoveryContent.GetPersistentSystemIdForContent();
            // Each call refreshes the system, then looks for any GPIB resource whose derived
            // interface name equals the selected controller's.
            Func<Task<bool>> verifyFoundContent = () => FindMatchingGpibResourcesAsync(host, systemUniqueId, resourceMatchingPredicate);

            // create the dialog
            var dialog =
                new VisaIdentifyGpibInstrumentDialog(
                    new VisaIdentifyGpibInstrumentViewModel(labelFromAncestorPathForContent,
                        LocalizedStrings.IdentifyGpibInterfaceWarning, host, identifyAllCommand,
                        verifyFoundContent))
                {
                    Title = LocalizedStrings.IdentifyInstrumentsTitle,
                    Owner = site.RootVisual.Window
                };

            // ShowDialog blocks until the window closes, so the handler returns only after the
            // identification dialog is dismissed.
            dialog.ShowDialog();
        }

        /// <summary>
        /// Collects serial interfaces in the selection's subtree that have a port binding and a
        /// baud rate. It stores them, in the order GetOrderedSerialInterfaces gives, for
        /// OnIdentifySerial. The query is deferred, so it is enumerated once for the ordering and
        /// again by Any.
        /// </summary>
        private static bool CanIdentifySerial(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var discoveryContent = FindDiscoveryContent(selection);
            if (discoveryContent == null)
                return false;

            // any content that needs identification must be under a serial interface
            var serialInterfaces = discoveryContent.SelfAndDescendantContent
                                                   .OfKind<SerialInterfaceKind>()
                                                   .Where(
                                                       c =>
                                                       VisaSerialPortCommandContentService.VisaPortBindingIsSet(c) &&
                                                       c.IsValueSet(VisaSymbols.BaudRate));

            parameter.Parameter = VisaSerialPortCommandContentService.GetOrderedSerialInterfaces(serialInterfaces);

            return serialInterfaces.Any();
        }

        /// <summary>
        /// Casts parameter.Parameter back to the sequence stored by CanIdentifySerial. It passes
        /// the native function itself, so the view model supplies the port settings when it calls
        /// it.
        /// </summary>
        private static void OnIdentifySerial(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var discoveryContent = FindDiscoveryContent(selection);
            if (discoveryContent == null)
                return;

            // build a label for the selected interface
            string labelFromAncestorPathForContent = GetLabelFromAncestorPathForContent(discoveryContent);

            // create the dialog
            var dialog = new VisaIdentifySerialInstrumentDialog(
                new VisaIdentifySerialInstrumentViewModel(
                    ((IEnumerable<ISystemModelContent>)parameter.Parameter), labelFromAncestorPathForContent, host,
                    VisaHardwareDiscoveryWrapper.IdentifySerialInstrument))
            {
                Title = LocalizedStrings.IdentifyInstrumentTitle,
                Owner = site.RootVisual.Window
            };
            dialog.ShowDialog();
        }

        /// <summary>
        /// Enabled whenever some discovery content is selected. Unlike the other Can handlers, it
        /// stores nothing in the parameter, because OnRefreshIdentityGpib reads the resource name
        /// itself.
        /// </summary>
        private static bool CanRefreshIdentityGpib(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var enabled = false;
            enabled = FindDiscoveryContent(selection) != null;
            return enabled;
        }

        private static void OnRefreshIdentityGpib(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var discoveryContent = FindDiscoveryContent(selection);
            if (discoveryContent == null)
                return;

            // The resource name serves three uses: it labels the dialog, the native call derives
            // its interface name from it, and it is the exact key matched after the refresh.
            string resourceName;
            discoveryContent.TryGetValue(VisaSymbols.VisaResourceName, out resourceName);

            // create delegate that scans the local system for a specific instrument
            Func<int> identifyCommand =
                () =>
                VisaHardwareDiscoveryWrapper.IdentifyGpibInstrument(GetInterfaceNameForResource(resourceName),
                    resourceName);

            // create a predicate to test if a resource in the catalog is identical
            Func<ISystemModelContent, bool> resourceMatchingPredicate = content => ContentHasResourceName(content, resourceName);

            // logic for refreshing discovery on all GPIB instruments and checking to see if a matching one is found
            var systemUniqueName = discoveryContent.GetPersistentSystemIdForContent();
            // After the refresh, only a GPIB resource whose resource name equals the selected
            // one's counts as found.
            Func<Task<bool>> verifyFoundContent = () => FindMatchingGpibResourcesAsync(host, systemUniqueName, resourceMatchingPredicate);

            // create the dialog
            var dialog =
                new VisaIdentifyGpibInstrumentDialog(
                    new VisaIdentifyGpibInstrumentViewModel(resourceName, LocalizedStrings.IdentifyGpibInstrumentWarning,
                                                             host, identifyCommand, verifyFoundContent))
                {
                    Title = LocalizedStrings.RefreshIdentityTitle,
                    Owner = site.RootVisual.Window
                };

            dialog.ShowDialog();
        }

        /// <summary>
        /// Looks up the discovered content at the address formed by the system id and the resource
        /// name. It stores the content for OnRefreshIdentitySerial and disables the command when
        /// the catalog has no entry.
        /// </summary>
        private static bool CanRefreshIdentitySerial(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var discoveryContent = FindDiscoveryContent(selection);
            if (discoveryContent == null)
                return false;

            string resourceName;
            discoveryContent.TryGetValue(VisaSymbols.VisaResourceName, out resourceName);

            // find the matching discovery content
            var discoveryAddress = new DiscoveryAddress(discoveryContent.GetPersistentSystemIdForContent(),
                                                        resourceName);

            var catalog = host.GetSharedExportedValue<IDiscoveryCatalog>();
            var matchingContent = catalog.FindDiscoveredContent(discoveryAddress);
            parameter.Parameter = matchingContent;

            return matchingContent != null;
        }

        /// <summary>
        /// Does no selection lookup and depends only on the content stored by
        /// CanRefreshIdentitySerial. It uses the view model constructor that takes a single content
        /// and no label.
        /// </summary>
        private static void OnRefreshIdentitySerial(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // create the dialog
            var dialog = new VisaIdentifySerialInstrumentDialog(
                new VisaIdentifySerialInstrumentViewModel((ISystemModelContent)parameter.Parameter, host,
                    VisaHardwareDiscoveryWrapper.IdentifySerialInstrument))
            {
                Title = LocalizedStrings.RefreshIdentityTitle,
                Owner = site.RootVisual.Window
            };
            dialog.ShowDialog();
        }

        /// <summary>
        /// Walks the content and its ancestors and returns the first one whose hardware alias
        /// starts with "GPIB" and that is not the system controller. It returns null when none
        /// qualifies.
        /// </summary>
        private static ISystemModelContent FindGpibControllerContent(ISystemModelContent diagramContent)
        {
            if (diagramContent == null)
                return null;

            var controllerContent =
                diagramContent.SelfAndAncestorContent.FirstOrDefault(
                    c =>
                    c.CheckValue(DiscoverySymbols.HardwareAlias, x => x.StartsWith("GPIB")) &&
                    !c.IsSystemController());

            return controllerContent;
        }

        /// <summary>
        /// Takes only the first selected discovery content, or null when nothing is selected. The
        /// commands are declared without multiple-selection support.
        /// </summary>
        private static ISystemModelContent FindDiscoveryContent(IEnumerable<IViewModel> selection)
        {
            return SystemDiagramCommandHelpers.FindSelectedDiscoveryContents(selection).FirstOrDefault();
        }

        /// <summary>
        /// Excludes the content itself and uses only ancestors with a hardware alias set. It
        /// reverses their AncestorContent order and joins them with " \ ", so aliases yielded as
        /// "B" then "A" give "A \ B".
        /// </summary>
        private static string GetLabelFromAncestorPathForContent(ISystemModelContent content)
        {
            var labelCollection =
                         content.AncestorContent.Where(c => c.IsValueSet(DiscoverySymbols.HardwareAlias))
                                                .Select(c => c.GetValue<string>(DiscoverySymbols.HardwareAlias))
                                                .Reverse();
            var label = string.Join(@" \ ", labelCollection);
            return label;
        }

        /// <summary>
        /// The refresh is awaited before the catalog is read, so the match runs against a fresh
        /// scan. The method returns true if any VISA GPIB resource of that system satisfies the
        /// predicate.
        /// </summary>
        private static async Task<bool> FindMatchingGpibResourcesAsync(ICompositionHost host,
                                                                       string systemUniqueName,
                                                                       Func<ISystemModelContent, bool>
                                                                       resourceMatchingPredicate)
        {
            // refresh all 
            var discoveryManager = host.GetSharedExportedValue<IDiscoveryManager>();
            await discoveryManager.RefreshSystemAsync(systemUniqueName);

            var catalog = host.GetSharedExportedValue<IDiscoveryCatalog>();

            // find the matching discovery content
            var discoveredGpibContent = DiscoveredHardwareCollection.GetContentsOfAssociatedSystem(catalog,
                                                                                                   systemUniqueName);

            var foundIt = discoveredGpibContent.OfKind<VisaGpibResourceKind>().Any(resourceMatchingPredicate);
            return foundIt;
        }

        private static bool ContentHasInterfaceName(ISystemModelContent content, string name)
        {
            // A resource such as "GPIB0::5::ALRIREN" gives "GPIB0::INTFC", which matches the
            // controller's parameter.
            return content.CheckValue(VisaSymbols.VisaResourceName, v => GetInterfaceNameForResource(v) == name);
        }

        /// <summary>
        /// An exact, case-sensitive string comparison on the VISA resource name.
        /// </summary>
        private static bool ContentHasResourceName(ISystemModelContent content, string name)
        {
            return content.CheckValue(VisaSymbols.VisaResourceName, v => v == name);
        }

        /// <summary>
        /// Keeps the text before the first single colon, so "GPIB0::7::INSTR" gives "GPIB0::INTFC".
        /// A name with no colon gives an empty string.
        /// </summary>
        private static string GetInterfaceNameForResource(string resourceName)
        {
            var i = resourceName.IndexOf(":");

            if (i <= -1)
                return string.Empty;

            // The text before the first colon, with "::INTFC" appended. For example,
            // "GPIB1::3::ALRIREN" becomes "GPIB1::INTFC".
            return resourceName.Substring(0, i) + "::INTFC";
        }
    }
}
