/*
 * Supplies the configuration pane and command content for RTSI cable items in a system diagram,
 * exported as one shared service for the RTSI system-model type. The pane shows a table of
 * RTSI-capable devices on the same desktop, one combo box per line reservation, and a remove
 * command. A device's connection lives in its ConnectsToSyncNames list. The entry at the position
 * where ConnectsToSyncTypes holds RTSI carries the attached cable's ProvidesSyncName, or an empty
 * string when the device is not attached. Ticking a table row rewrites that entry asynchronously,
 * while removing the cable clears the entry on each connected device and deletes the cable in a
 * single deployed change descriptor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Design;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    using Task = System.Threading.Tasks.Task;
    /// <summary>
    /// Defines commands for RTSI cable components available on the command palette and at design time.
    /// </summary>
    [OptInOption("b2536506-0afc-450d-a7f6-b9235953787b", FeatureSetOption.Full)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ICommandContentService))]
    [ExportMetadata(CommandContentService.TargetTypeIdentityMetadataName, DAQmxUniqueIdentities.SystemModelRtsiType)]
    [AppliesTo(ApplicationCategories.SystemDiagram)]
    internal sealed class RtsiCommandContentService : CommandContentService
    {
        /// <summary>
        /// An <see cref="ICommand"/> used to store the visual representation of connected RTSI devices.
        /// </summary>
        public static readonly ICommandEx ConnectedDevicesCommand = new ShellSelectionRelayCommand(canExecute: CanDisplayDevicesTable)
        {
            LabelTitle = Resources.LocalizedStrings.ConnectedDevices,
            UniqueId = $"NI.{nameof(RtsiCommandContentService)}:ConnectedDevices"
        };

        /// <summary>
        /// Format string with one placeholder, filled with a zero-based line index in
        /// CreateConfigurationPaneCommandContentCore. The doubled braces leave a literal {0} after
        /// interpolation, so index 2 yields "NI.RtsiCommandContentService:Line2".
        /// </summary>
        internal static string LineReservationCommandUniqueIdTemplate = $"NI.{nameof(RtsiCommandContentService)}:Line{{0}}";

        /// <summary>
        /// The two choices shown in every line's combo box. CanChangeLineBehavior assigns this
        /// shared list to each command parameter, and ChangeLineBehavior casts the chosen value
        /// back to SyncReservationType.
        /// </summary>
        private static readonly List<ChoiceCommandParameterChoice> _lineReservationChoices = new List<ChoiceCommandParameterChoice>()
        {
            new ChoiceCommandParameterChoice(SyncReservationType.AutomaticLocalRouting, PlatformImage.NullImage, Resources.LocalizedStrings.LineAutoRouting),
            new ChoiceCommandParameterChoice(SyncReservationType.StaticLocalRoute, PlatformImage.NullImage, Resources.LocalizedStrings.LineManualRouting)
        };

        /// <summary>
        /// An <see cref="ICommand"/> used to manually remove an RTSI cable on a DAQ system.
        /// </summary>
        public static readonly ICommandEx RemoveRtsiCableCommand = new ShellSelectionRelayCommand(execute: OnRemoveRtsiCable, canExecute: CanRemoveRtsiCable)
        {
            LabelTitle = Resources.LocalizedStrings.RemoveRtsiCable,
            UniqueId = $"NI.{nameof(RtsiCommandContentService)}:RemoveRtsiCable",
            RequiredKeywords = SystemDiagramCommandHelpers.LiveViewSpecificKeywords,
            LargeImageSource = AdvancedCommands.RemoveHardware.LargeImageSource,
            Weight = 0.8,
        };

        /// <summary>
        /// Execute handler for RemoveRtsiCableCommand. It starts the asynchronous removal without
        /// awaiting it, so the command returns at once while the progress spinner runs.
        /// </summary>
        private static void OnRemoveRtsiCable(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(OnRemoveRtsiCableAsync(parameter, selection, host, site), nameof(OnRemoveRtsiCable));
        }

        private static async Task OnRemoveRtsiCableAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The cable is taken from the discovery contents of the selection, and only the first
            // one is used.
            ISystemModelContent selectedDevice = selection.FindSelectedDiscoveryContents().FirstOrDefault();
            //Check for null - this could happen if they're undoing the creation of the rtsi cable.  Do nothing in this case since the rtsi cable is going to go away anyway.
            if (selectedDevice == null)
            {
                return;
            }
            // The owning desktop is found by searching the cable and its ancestors. Without one
            // there is no parent for the change descriptor, so the command does nothing.
            ISystemModelContent rootDesktop = selectedDevice.SelfAndAncestorContent.OfKind<DesktopKind>().FirstOrDefault();
            if (rootDesktop == null)
            {
                return;
            }
            //Disconnect any devices attached to this cable
            IEnumerable<ISystemModelContent> connectedDevices = RtsiCommandHelpers.GetDevicesConnectedToRtsiCable(selectedDevice);
            // Connected devices are gathered before the descriptor is built, so clearing their
            // RTSI entries and deleting the cable are deployed as one change.
            ResourceChangeDescriptor newChange = CreateChangeDescriptorToRemoveCable(selectedDevice, rootDesktop, connectedDevices);
            // Starts deploying the combined change. The returned progress object drives the
            // spinner below and any result message shown afterwards.
            var progressInfo = DeploymentManagerUtilities.BeginDeployResourceChanges(selectedDevice, newChange, ResourceDependencyMode.Exclude);
            // The progress info is disposed when the spinner and result display have finished.
            using (OperationProgressInfo info = AdvancedCommands.CreateProgressInfoForRemoval(progressInfo, site))
            {
                await OperationProgressUtilities.ShowSpinningProgressAsync(info);
                OperationProgressUtilities.ShowOperationResultIfNeeded(info);
            }
        }

        /// <summary>
        /// Builds a descriptor tree rooted at the owning desktop. It adds one ModifyExisting child
        /// per connected device with that device's RTSI entry blanked, then appends a
        /// DeleteExisting child for the cable after all device children.
        /// </summary>
        private static ResourceChangeDescriptor CreateChangeDescriptorToRemoveCable(
            ISystemModelContent rtsiCable,
            ISystemModelContent owningDesktop,
            IEnumerable<ISystemModelContent> connectedDevices)
        {
            ResourceChangeDescriptorBuilder builder = ResourceChangeDescriptor.CreateBuilder()
                    .WithMode(ResourceChangeMode.NoOpOrModify)   //because of logic in DeploymentManager
                    .WithContent(owningDesktop);

            foreach(var device in connectedDevices)
            {
                ISystemModelContent connectedDeviceDiscoveryContent = device.FindMatchingDiscoveryContent();
                // The RTSI position is read from the device's discovery content. The connection
                // list below is read from the same content, so the index and the list agree.
                int indexToReplace = GetRtsiIndex(connectedDeviceDiscoveryContent);
                // Only the entry at the RTSI index is blanked and every other entry is kept. For
                // example, ["A", "Cable1", "B"] with index 1 becomes ["A", "", "B"]. An index of
                // -1 matches no position, so the list is unchanged.
                List<string> newConnections = connectedDeviceDiscoveryContent.GetSymbolValueOrDefault(DAQmxSymbols.ConnectsToSyncNames, default(IReadOnlyList<string>))
                    .Select((x, i) => i == indexToReplace ? string.Empty : x).ToList();   //Clear each device's value for our rtsi index
                builder = builder.WithChild(ResourceChangeDescriptor.CreateBuilder()
                    .WithMode(ResourceChangeMode.ModifyExisting)
                    .WithContent(device)
                    .WithSymbolValueChange(DAQmxSymbols.ConnectsToSyncNames, newConnections)
                    );
            }

            builder = builder.WithChild(ResourceChangeDescriptor.CreateBuilder()
                .WithMode(ResourceChangeMode.DeleteExisting)
                .WithContent(rtsiCable));
            return builder.Build();
        }

        /// <summary>
        /// Enabled only when exactly one system-model content is selected and it is of RTSI kind,
        /// so any multi-selection disables removal.
        /// </summary>
        private static bool CanRemoveRtsiCable(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedContents = selection.GetSelectedSystemModelContents().ToList();
            return selectedContents.Count == 1 && selectedContents.First().IsKind<RtsiKind>();
        }

        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent rtsiCable)
        {
            // The base content is added first so that its refresh, product family and serial
            // number commands exist before they are removed below.
            base.CreateConfigurationPaneCommandContentCore(context, rtsiCable);

            context.RemoveRefreshCommand();

            // The number of line combo boxes equals the number of StaticSyncReservations entries.
            // A missing symbol gives zero, so no line commands are added.
            var lineReservations = rtsiCable.GetSymbolValueOrDefault(DAQmxSymbols.StaticSyncReservations, default(IReadOnlyList<SyncReservationType>))?.Count ?? 0;
            using (context.AddConfigurationPaneContent())
            {
                context.Remove(IdentityCommands.ProductFamily);
                context.Remove(IdentityCommands.SerialNumber);

                //command for devices connected to this rtsi cable
                using (context.AddGroup(ResourceCommands.BehaviorGroup))
                {
                    // The connected-devices command has no execute handler. Its canExecute
                    // callback is what fills and refreshes the table built by this factory.
                    context.Add(ConnectedDevicesCommand, new RtsiConnectedDevicesTableFactory() { LabelOrientation = Orientation.Vertical });

                    for (int i = 0; i < lineReservations; i++)
                    {
                        // A new command is created for each line, with the line index stored as
                        // its parameter. The label is formatted with the current culture for
                        // display, while the unique id uses the invariant culture so it stays the
                        // same in every locale.
                        var changeBehaviorCommand = new ShellSelectionRelayCommand(execute: ChangeLineBehavior, canExecute: CanChangeLineBehavior)
                        {
                            LabelTitle = string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.LineNumber, i),
                            UniqueId = string.Format(CultureInfo.InvariantCulture, LineReservationCommandUniqueIdTemplate, i),
                        }.SetParameter(i);
                        context.Add(changeBehaviorCommand, ChoiceComboBoxFactory.ForConfigurationPane);
                    }
                }

                //Command to remove this rtsi cable
                    using (context.AddGroup(NationalInstruments.SystemDiagram.Design.AdvancedCommands.Group, WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
                {
                    // The remove command sits in the advanced group, using the collapsed
                    // wrap-panel layout of the configuration pane.
                    context.Add(RemoveRtsiCableCommand);
                }
            }
        }

        /// <summary>
        /// Runs every time the shell queries the command, so it also refreshes the table. It
        /// rebuilds the rows from the model and swaps them in only when they differ. The table
        /// comes from casting the parameter's associated visual.
        /// </summary>
        private static bool CanDisplayDevicesTable(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            RtsiConnectedDevicesTable deviceTable = (RtsiConnectedDevicesTable)parameter.AssociatedVisual;
            var selectedRtsiCable = selection.GetSelectedSystemModelContents().FirstOrDefault();
            if (selectedRtsiCable == null)
            {
                // With nothing selected the table is left as it is and the command reports
                // disabled.
                return false;
            }
            UpdateDeviceTableIfNeeded(deviceTable, selectedRtsiCable);
            return true;
        }

        /// <summary>
        /// Refreshes the combo box on each query. It sets the choices and selects the cable's
        /// current reservation for this line, then enables the box only while at least two devices
        /// are attached to the cable.
        /// </summary>
        private bool CanChangeLineBehavior(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var rtsiCable = selection.GetSelectedSystemModelContents().FirstOrDefault();
            if (rtsiCable == null)
            {
                return false;
            }

            var cmdParam = (ChoiceCommandParameter)parameter;
            int reservationIndex = (int)cmdParam.Parameter;
            var lines = rtsiCable.GetSymbolValueOrDefault(DAQmxSymbols.StaticSyncReservations, default(IReadOnlyList<SyncReservationType>));
            cmdParam.Choices = _lineReservationChoices;
            // When the cable has no reservation list, Chosen falls back to the default
            // SyncReservationType value.
            cmdParam.Chosen = lines == null ? default : lines.ElementAt(reservationIndex);

            return AreTwoOrMoreDevicesAttached(rtsiCable);
        }

        /// <summary>
        /// Writes a new reservation for one line. The read-only list is copied, one slot is
        /// replaced, and the whole list is written back to the cable's discovery content.
        /// </summary>
        private void ChangeLineBehavior(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var rtsiCable = selection.FindSelectedDiscoveryContents().FirstOrDefault();
            if (rtsiCable == null)
            {
                return;
            }

            var cmdParam = (ChoiceCommandParameter)parameter;
            int reservationIndex = (int)cmdParam.Parameter;
            var newValue = (SyncReservationType)cmdParam.Chosen;
            var lines = rtsiCable.GetSymbolValueOrDefault(DAQmxSymbols.StaticSyncReservations, default(IReadOnlyList<SyncReservationType>));
            // Nothing is written when the symbol is missing or when the chosen value already
            // matches the stored one.
            if (lines != null && (newValue != lines[reservationIndex]))
            {
                List<SyncReservationType> lineReservations = new List<SyncReservationType>(lines);
                lineReservations[reservationIndex] = newValue;
                AsyncHelpers.IgnoreAwait(rtsiCable.SetValueOnContentAsync(DAQmxSymbols.StaticSyncReservations, lineReservations, site), nameof(ChangeLineBehavior));
            }
        }

        /// <summary>
        /// Replacing ItemsSource only on a real change keeps the existing row objects bound while
        /// nothing differs.
        /// </summary>
        private static void UpdateDeviceTableIfNeeded(ShellDataGrid control, ISystemModelContent rtsiCable)
        {
            IList<RtsiDeviceSelectionDataItem> newDataItems = GetDataItemsForDevicesTable(rtsiCable);

            if (HaveItemsChanged(control.ItemsSource as IList<RtsiDeviceSelectionDataItem>, newDataItems))
            {
                control.ItemsSource = newDataItems;
            }
        }

        /// <summary>
        /// Builds one row for each device on the cable's desktop that has an RTSI entry. A row may
        /// attach when it is already on this cable or its entry is empty. A row naming another
        /// cable is listed but cannot attach. Every row subscribes to
        /// OnDeviceSelectionPropertyChanged so that checkbox changes are written back.
        /// </summary>
        internal static IList<RtsiDeviceSelectionDataItem> GetDataItemsForDevicesTable(ISystemModelContent rtsiCable)
        {
            List<ISystemModelContent> deviceContents = RtsiCommandHelpers.GetRtsiCapableDevicesInSameDesktop(rtsiCable).ToList();
            string currentRtsiCableName = rtsiCable.GetSymbolValueOrDefault(DAQmxSymbols.ProvidesSyncName, default(string));

            var rtsiDeviceSelectionDataItems = new List<RtsiDeviceSelectionDataItem>();
            // Stays null until a device attached to this cable is found. If several are attached,
            // the last one seen sets the value.
            bool? areDevicesSimulated = null;
            foreach (var device in deviceContents)
            {
                string currentSyncName = GetConnectedRtsiCableName(device);
                // A null name means the device has no RTSI entry, so it gets no row. An empty name
                // still produces a row.
                if (currentSyncName != null) //RTSI Device
                {
                    // The comparison ignores case. If the cable has no ProvidesSyncName, Equals
                    // with null gives false, so no device counts as attached.
                    bool isAttachedToCurrentCable = currentSyncName?.Equals(currentRtsiCableName, StringComparison.InvariantCultureIgnoreCase) ?? false;
                    if (isAttachedToCurrentCable)
                    {
                        areDevicesSimulated = device.IsContentSimulated();
                    }
                    bool canAttach = isAttachedToCurrentCable || string.IsNullOrEmpty(currentSyncName);
                    var dataItem = new RtsiDeviceSelectionDataItem(device, rtsiCable, isAttachedToCurrentCable, canAttach);
                    dataItem.PropertyChanged += OnDeviceSelectionPropertyChanged;
                    rtsiDeviceSelectionDataItems.Add(dataItem);
                }
            }
            //Only allow simulated devices on a simulated cable and only allow real cables on real devices
            if (areDevicesSimulated != null)
            {
                // A second pass is needed because the simulation mode is known only after every
                // device has been scanned. For example, if an attached device is simulated, every
                // real device's row becomes non-attachable.
                foreach (var dataItem in rtsiDeviceSelectionDataItems)
                {
                    if (dataItem.Device.IsContentSimulated() != areDevicesSimulated)
                    {
                        dataItem.CanAttach = false;
                    }
                }
            }
            return rtsiDeviceSelectionDataItems;
        }

        /// <summary>
        /// True only when the module has both an RTSI type entry and a ConnectsToSyncNames list,
        /// whether or not it is attached.
        /// </summary>
        internal static bool DoesModuleSupportRtsi(ISystemModelContent module)
        {
            return GetConnectedRtsiCableName(module) != null;
        }

        /// <summary>
        /// Gets the RTSI cable that the module is connected to, or null if it is not connected to a RTSI bus.
        /// </summary>
        internal static string GetConnectedRtsiCableName(ISystemModelContent module)
        {
            var connectsSyncNames = module.GetSymbolValueOrDefault(DAQmxSymbols.ConnectsToSyncNames, default(IReadOnlyList<string>));
            var rtsiIndex = GetRtsiIndex(module);
            // Returns the name at the RTSI index, so an empty string means the module is
            // RTSI-capable but attached to no cable, unlike null.
            return connectsSyncNames == null || rtsiIndex == -1 ? null : connectsSyncNames[rtsiIndex];
        }

        private static bool HaveItemsChanged(IList<RtsiDeviceSelectionDataItem> oldItems, IList<RtsiDeviceSelectionDataItem> newItems)
        {
            // A null old list, as on the first fill, or a different row count counts as a change
            // without comparing individual rows.
            if (oldItems == null || newItems.Count != oldItems.Count)
            {
                return true;
            }

            for(int i = 0; i < newItems.Count; i++)
            {
                // Rows are compared pairwise by position. The old row's pending-attach flag is
                // passed into the equivalence check.
                if (!newItems[i].IsEquivalentTo(oldItems[i], !oldItems[i].IsAttachPending))
                {
                    return true;
                }
            }
            return false;
        }

        private static void OnDeviceSelectionPropertyChanged(object sender,  PropertyChangedEventArgs e)
        {
            // Only IsAttached changes trigger a model write. Other property notifications from the
            // row are ignored.
            RtsiDeviceSelectionDataItem dataItem = (RtsiDeviceSelectionDataItem)sender;
            //When the check box in the table changes, set or remove the RTSI cable name on the device
            if (e.PropertyName == nameof(RtsiDeviceSelectionDataItem.IsAttached))
            {
                AsyncHelpers.IgnoreAwait(UpdateDataItemIsAttachedAsync(dataItem), nameof(OnDeviceSelectionPropertyChanged));
            }
        }

        private static async Task UpdateDataItemIsAttachedAsync(RtsiDeviceSelectionDataItem dataItem)
        {
            // The flag stays true while the write is awaited, and HaveItemsChanged reads it during
            // table refreshes.
            dataItem.IsAttachPending = true;
            if (dataItem.IsAttached)
            {
                // The target cable is the row's RtsiCable, which was fixed when the row was built.
                await ConnectDeviceToCableAsync(dataItem.Device, dataItem.RtsiCable);
            }
            else
            {
                await DisconnectDeviceFromCableAsync(dataItem.Device);
            }
            dataItem.IsAttachPending = false;
        }

        internal static Task DisconnectDeviceFromCableAsync(ISystemModelContent device)
        {
            // Disconnecting writes an empty string, which GetDataItemsForDevicesTable treats as
            // free to attach.
            return SetConnectedCableOnDeviceAsync(device, string.Empty);
        }

        internal static Task ConnectDeviceToCableAsync(ISystemModelContent device, ISystemModelContent cable)
        {
            // The sync name is read from the cable's matching discovery content rather than from
            // the cable content passed in.
            string cableSyncNameToConnect = HardwareMatchmaker.GetMatchingDiscoveryContent(cable).GetSymbolValueOrDefault(DAQmxSymbols.ProvidesSyncName, default(string));
            return SetConnectedCableOnDeviceAsync(device, cableSyncNameToConnect);
        }

        private static Task SetConnectedCableOnDeviceAsync(ISystemModelContent device, string cableNameOrEmpty)
        {
            // Connecting and disconnecting both go through here. The device's discovery content is
            // read, its list is copied because the stored one is read-only, the RTSI slot is
            // replaced, and the full list is written back.
            ISystemModelContent discoveryContent = device.FindMatchingDiscoveryContent();
            List<string> connectsSyncNames = new List<string>(discoveryContent.GetSymbolValueOrDefault(DAQmxSymbols.ConnectsToSyncNames, default(IReadOnlyList<string>)));
            connectsSyncNames[GetRtsiIndex(discoveryContent)] = cableNameOrEmpty;
            return discoveryContent.SetValueOnContentAsync(DAQmxSymbols.ConnectsToSyncNames, connectsSyncNames);
        }

        private bool AreTwoOrMoreDevicesAttached(ISystemModelContent rtsiCable)
        {
            var devicesConnected = RtsiCommandHelpers.GetDevicesConnectedToRtsiCable(rtsiCable);
            // Line behavior can only be changed while at least two devices share the cable.
            return devicesConnected.HasMoreThanOrExactly(2);
        }

        /// <summary>
        /// Returns the rtsi index connected to this device, or -1 if this module doesn't support rtsi.
        /// </summary>
        private static int GetRtsiIndex(ISystemModelContent device)
        {
            // Uses the first RTSI position in ConnectsToSyncTypes. The same position indexes
            // ConnectsToSyncNames in every caller here.
            IReadOnlyList<SyncLinkType> connectsTypes = device.GetSymbolValueOrDefault(DAQmxSymbols.ConnectsToSyncTypes, default(IReadOnlyList<SyncLinkType>));
            if (connectsTypes == null)
            {
                return -1;
            }
            return connectsTypes.IndexOf(SyncLinkType.RTSI);
        }
    }
}
