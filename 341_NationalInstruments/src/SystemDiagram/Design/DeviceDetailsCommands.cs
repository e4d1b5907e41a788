/*
 * Defines the static commands, layout factories and weight constants that fill a device-details
 * panel, and handles the Status and Date/Time dialog actions. Most read-only text commands are
 * built with TextCommandBuilder over a discovery symbol. Many use a content selector to redirect
 * from the selected item to its matching discovered system controller. Weights order the commands,
 * and the header commands share a weight with the labels they own. The Status command's enum
 * parameter chooses between the selected device and its controller, and a monitor reader is handed
 * to a SystemResourceDialog. The Date/Time command shows a modal dialog and then applies the
 * result asynchronously behind a progress dialog.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Restricted.SystemDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Commands for showing details about a device.
    /// </summary>
    public static class DeviceDetailsCommands
    {
        /// <summary>
        /// Prefix for most help IDs built here, which keeps them unique within this group.
        /// MainSubgroup, StatusDialog and DateTimeDialog use "SystemManagementCommands" instead.
        /// </summary>
        private const string DomainId = "SystemDetailCommands";
        /// <summary>
        /// Static initializers run in textual order, so this must stay above the layout factories
        /// that read it. If it were moved below them, they would see 0.
        /// </summary>
        private static readonly double _topMargin = ConfigurationPaneExtensions.StandardMargin.Top - 12; // subtract so header labels align with SystemManagement panel controls
        /// <summary>
        /// Used when a section holds a single sub-section. Children get the standard top and right
        /// margin, and the section itself has no bottom margin.
        /// </summary>
        public static readonly PanelContentLayoutFactory SingleSubSectionLayout =
            new PanelContentLayoutFactory
            {
                Margin = new Thickness(0, _topMargin, 0, 0),
                MarginForChildren = new Thickness(0, ConfigurationPaneExtensions.StandardMargin.Top, ConfigurationPaneExtensions.StandardMargin.Right, 0),
            };
        /// <summary>
        /// Differs from SingleSubSectionLayout only by adding the standard bottom margin. It reads
        /// SingleSubSectionLayout.MarginForChildren, so it must be declared after that field, or
        /// type initialization would dereference null.
        /// </summary>
        public static readonly PanelContentLayoutFactory MultiSubSectionLayout =
            new PanelContentLayoutFactory
            {
                Margin = new Thickness(0, _topMargin, 0, ConfigurationPaneExtensions.StandardMargin.Bottom),
                MarginForChildren = SingleSubSectionLayout.MarginForChildren
            };
        /// <summary>
        /// Top-level group for the device-details commands, placed by its weight of 0.13.
        /// </summary>
        public static readonly ICommandEx Group = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.SystemDiagramCommands_DeviceDetailsGroupLabelTitle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(Group)),
            Weight = 0.13,
        };
        /// <summary>
        /// The weight constant is referenced before its declaration. This is legal because const
        /// values are compile-time constants and don't depend on initialization order.
        /// </summary>
        public static readonly ICommandEx MainSubgroup = new ShellSelectionRelayCommand
        {
            LabelTitle = string.Empty,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemManagementCommands", nameof(MainSubgroup)),

            // UI Type to display the commands in the group in two columns instead of one single column.
            UIType = "group",
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
            Weight = MainSubgroupWeight,
        };
        /// <summary>
        /// Weight shared with other code that places this subgroup.
        /// </summary>
        public const double MainSubgroupWeight = 0.5;

        /// <summary>
        /// Returns a fresh builder each call, so the two firmware commands below start from the
        /// same settings without sharing one builder instance.
        /// </summary>
        private static TextCommandBuilder CreateFirmwareVersionBuilder()
        {
            // Uses nameof(FirmwareVersion) for the ID, so both firmware commands get the same help
            // ID and the same weight.
            return new TextCommandBuilder()
                .WithLabelTitle(LocalizedStrings.SystemDiagramCommands_FirmwareVersionLabelTitle)
                .WithUniqueId(DomainId, nameof(FirmwareVersion))
                .WithWeight(FirmwareVersionWeight)
                .WithReadOnlySymbol(DiscoverySymbols.FirmwareVersion);
        }

        /// <summary>
        /// Reads the firmware symbol from the selected content itself.
        /// </summary>
        public static readonly ICommandEx FirmwareVersion = CreateFirmwareVersionBuilder().ToCommand();
        /// <summary>
        /// Same label, ID and weight as FirmwareVersion, but the value is read from the discovered
        /// system controller that matches the selection.
        /// </summary>
        public static readonly ICommandEx ControllerFirmwareVersion = CreateFirmwareVersionBuilder()
            .WithContentSelector(DiagramDiscoveryUtilities.FindMatchingDiscoverySystemController).ToCommand();
        /// <summary>
        /// The weight is 0.1, which places firmware before the operating-system entries at 0.2.
        /// </summary>
        public const double FirmwareVersionWeight = 0.1;

        /// <summary>
        /// Used to create a group header which will own the operating system name label and the boot safe status label.
        /// Adding this command in the device details reserves space in the layout of the grid and call to action ensures that the same layout is preserved in the SMPanel
        /// </summary>
        public static readonly ICommandEx OperatingSystemHeader = new ShellRelayCommand
        {
            LabelTitle = string.Empty,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(OperatingSystemHeader)),
            Weight = OperatingSystemWeight,
        };
        /// <summary>
        /// Shares OperatingSystemWeight with OperatingSystemHeader, so the OS name sits under that
        /// header.
        /// </summary>
        public static readonly ICommandEx OperatingSystem = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.SystemDiagramCommands_OperatingSystemLabelTitle)
            .WithUniqueId(DomainId, nameof(OperatingSystem))
            .WithWeight(OperatingSystemWeight)
            .WithReadOnlySymbol(SystemControllerSymbols.OperatingSystemDescription)
            .WithContentSelector(DiagramDiscoveryUtilities.FindMatchingDiscoverySystemController)
            .ToCommand();

        /// <summary>
        /// The weight is 0.21, just after the OS name. It is hidden when no content is resolved, or
        /// when the boot-safe-mode symbol isn't true. For example, a controller that booted
        /// normally shows only the OS name.
        /// </summary>
        public static readonly ICommandEx BootSafeStatus = new TextCommandBuilder()
            .WithLabelTitle(string.Empty)
            .WithUniqueId(DomainId, nameof(BootSafeStatus))
            .WithWeight(OperatingSystemWeight + 0.01) //Placed right next to the OS name under the same header command
            .WithFontWeight(FontWeights.SemiBold)
            .WithReadOnlySymbol(SystemControllerSymbols.SystemBootDetails) //Boot safe status
            .WithContentSelector(DiagramDiscoveryUtilities.FindMatchingDiscoverySystemController)
            .AsHiddenWhen(s => s.Content == null || !s.Content.CheckValueIsTrue(SystemControllerSymbols.IsSystemBootSafeMode))
            .ToCommand();

        /// <summary>
        /// Converts the boot time from its stored DateTime to local time and formats it with "g"
        /// (short date plus short time) in the current culture. While no value can be obtained, the
        /// fallback shows the localized loading text.
        /// </summary>
        public static readonly ICommandEx SystemBootDate = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.SystemDiagramCommands_SystemBootDateLabelTitle)
            .WithUniqueId(DomainId, nameof(SystemBootDate))
            .WithWeight(SystemBootDateWeight)
            .WithReadOnlySymbol<DateTime>(SystemControllerSymbols.SystemBootTime, t => t.ToLocalTime().ToString("g", CultureInfo.CurrentCulture))
            .WithContentSelector(DiagramDiscoveryUtilities.FindMatchingDiscoverySystemController)
            .WithGetValueFallback(_ => LocalizedStrings.SystemDiagramCommands_Loading)
            .ToCommand();
        /// <summary>
        /// Base weight for the OS header, OS name and boot-safe label. Derived weights are
        /// OperatingSystemWeight + 0.01 and + 0.1.
        /// </summary>
        public const double OperatingSystemWeight = 0.2;
        /// <summary>
        /// Evaluates to 0.3, which places the boot date after the OS name (0.2) and boot-safe label
        /// (0.21).
        /// </summary>
        public const double SystemBootDateWeight = OperatingSystemWeight + 0.1;

        /// <summary>
        /// Header with a visible title that the CPU entries below are grouped under.
        /// </summary>
        public static readonly ICommandEx CpuDetailsHeader = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.SystemDiagramCommands_CpuDetailsHeader,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, nameof(CpuDetailsHeader)),
            Weight = CpuDetailsHeaderWeight
        };
        /// <summary>
        /// Hidden entirely when the controller doesn't report a CPU model. The core and processor
        /// counts have no such rule and always show.
        /// </summary>
        public static readonly ICommandEx CpuModelName = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.SystemDiagramCommands_CpuModelLabelTitle)
            .WithUniqueId(DomainId, nameof(CpuModelName))
            .WithWeight(CpuModelNameWeight)
            .WithReadOnlySymbol(SystemControllerSymbols.SystemCpuModelName)
            .WithContentSelector(DiagramDiscoveryUtilities.FindMatchingDiscoverySystemController)
            .AsHiddenWhenValueNotFound()
            .ToCommand();
        /// <summary>
        /// The ID literal "CpuCoresCount" differs from the field name. Renaming the field won't
        /// change the help ID, and changing the literal will.
        /// </summary>
        public static readonly ICommandEx CpuCoreCount = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.SystemDiagramCommands_CpuCoresLabelTitle)
            .WithUniqueId(DomainId, "CpuCoresCount")
            .WithWeight(CpuCoreCountWeight)
            .WithReadOnlySymbol<int>(SystemControllerSymbols.SystemCpuCoreCount, n => n.ToString(CultureInfo.CurrentCulture))
            .WithContentSelector(DiagramDiscoveryUtilities.FindMatchingDiscoverySystemController)
            .ToCommand();
        /// <summary>
        /// The integer count is formatted with the current culture. The help ID literal
        /// "CpuProcessorsCount" is independent of the field name.
        /// </summary>
        public static readonly ICommandEx CpuProcessorCount = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.SystemDiagramCommands_CpuProcessorsLabelTitle)
            .WithUniqueId(DomainId, "CpuProcessorsCount")
            .WithWeight(CpuProcessorCountWeight)
            .WithReadOnlySymbol<int>(SystemControllerSymbols.SystemCpuCount, n => n.ToString(CultureInfo.CurrentCulture))
            .WithContentSelector(DiagramDiscoveryUtilities.FindMatchingDiscoverySystemController)
            .ToCommand();

        /// <summary>
        /// The header (0.4) comes after the OS entries. The model (0.1), cores (0.2) and processors
        /// (0.3) are ordered among themselves by these smaller weights.
        /// </summary>
        public const double CpuDetailsHeaderWeight = 0.4;
        public const double CpuModelNameWeight = 0.1;
        public const double CpuCoreCountWeight = 0.2;
        /// <summary>
        /// Evaluates to 0.3, keeping processors after cores.
        /// </summary>
        public const double CpuProcessorCountWeight = CpuCoreCountWeight + 0.1;

         /// <summary>
        /// Used to create a group header which will own the two status commands
        /// Adding this command in the device details reserves space in the layout of the grid and call to action ensures that the same layout is preserved in the SMPanel
        /// </summary>   
        public static readonly ICommandEx SpacingGroup = new ShellRelayCommand
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "SpacingCommand"),
            LabelTitle = string.Empty,
        };

        /// <summary>
        /// Command for displaying the status for a resource.
        ///
        /// Each resource is associated with a number of monitoring data types.
        /// Coerced as an object for use with <see cref="Core.CommandEx.Execute(ICommandParameter,IViewModel)"/> due to a bug with passing enum parameters in the XAML version of user commands)
        ///
        /// An example use in XAML is as follows
        ///  <!CDATA[
        ///     <core:CommandEx.Parameter> <s:Int32>0</s:Int32></core:CommandEx.Parameter>
        ///     ]]>
        /// </summary>
        public static readonly ICommandEx StatusDialog = new ShellSelectionRelayCommand(OnStatusDialog, CanExecuteStatusDialog)
        {
            LabelTitle = LocalizedStrings.SystemDiagramCommands_Status,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemManagementCommands", nameof(StatusDialog)),
            LargeImageSource = SystemDiagramCommandImages.StatusDialogLarge.Value,
            UIType = "button",
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
            Weight = StatusDialogWeight,
        };

        /// <summary>
        /// Acts on the discovered controller that matches the selection. It is disabled whenever
        /// that content can't accept deployment operations.
        /// </summary>
        public static readonly ICommandEx DateTimeDialog = new ContentActionCommandBuilder()
            .WithLabelTitle(LocalizedStrings.SystemDiagramCommands_DateTime)
            .WithUniqueId("SystemManagementCommands", nameof(DateTimeDialog))
            .WithLargeImageSource(SystemDiagramCommandImages.DateTimeDialogLarge.Value)
            .WithWeight(DateTimeDialogWeight)
            .WithContentSelector(DiagramDiscoveryUtilities.FindMatchingDiscoverySystemController)
            .WithCommandAction(OnDateTimeDialogCommand)
            .AsDisabledWhen(c => !DiagramDiscoveryUtilities.CanPerformDeploymentOperationForContent(c))
            .ToCommand();

        /// <summary>
        /// Status (0.2) comes before Date/Time (0.3).
        /// </summary>
        public const double StatusDialogWeight = 0.2;
        public const double DateTimeDialogWeight = StatusDialogWeight + 0.1;

        /// <summary>
        /// The Status command parameter is unboxed to MonitorDataTypes. HasFlag is true only when
        /// every bit of ControllerMonitoringTypes is set, and in that case the first system
        /// controller among the device and its descendants is monitored. Otherwise the selected
        /// device itself is monitored. A new dialog opens only if discovery content matches and no
        /// dialog with the same formatted title could be brought to the foreground. A None
        /// parameter opens nothing.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Pending")]
        private static void OnStatusDialog(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            Composition.ICompositionHost host,
            DocumentEditSite? site)
        {
            var originalDeviceContent = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection);
            var monitorDataType = (MonitorDataTypes)parameter.Parameter!;
            var statusContent = monitorDataType.HasFlag(MonitorDataTypes.ControllerMonitoringTypes)
                ? originalDeviceContent.SelfAndDescendantContent.FirstOrDefault(DiscoveryUtilities.IsSystemController)
                : originalDeviceContent;

            // Without a discovered counterpart there is nothing live to read, so the command does
            // nothing.
            var discoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(statusContent);
            if (discoveryContent != null
                && !WindowUtilities.BringWindowToForeground<SystemResourceDialog>(SystemResourceDialog.FormatTitle(discoveryContent)))
            {
                var deploymentManager = host.GetSharedExportedValue<IDeploymentManager>();
                var operations = host.GetSharedExportedValue<IProductDeploymentOperations>();

                // Nothing is monitored for None, so no dialog is created, even though the exports
                // were already resolved.
                if (monitorDataType != MonitorDataTypes.None)
                {
                    // The dialog gets a lookup delegate rather than the found content, so it can
                    // resolve the discovery content itself. The reader delegate then runs
                    // ReadMonitorData through the deployment manager for the requested types.
                    var dialog = new SystemResourceDialog(monitorDataType);
                    dialog.ShowUpdatingDialog(
                        statusContent.GetModelName(),
                        site?.RootVisual.Window,
                        () => DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(statusContent),
                        discoveryContent => deploymentManager.ExecuteAsync<MonitorDataTypes, MonitorData>(
                            operations.ReadMonitorData,
                            discoveryContent,
                            monitorDataType));

                }
            }
        }

        /// <summary>
        /// Mirrors the target choice in OnStatusDialog. Controller monitoring types require a
        /// matched system controller, and other types require the device to be discovered or
        /// matched.
        /// </summary>
        private static bool CanExecuteStatusDialog(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            Composition.ICompositionHost host,
            DocumentEditSite? site)
        {
            var mdt = (MonitorDataTypes)parameter.Parameter!;
            return mdt.HasFlag(MonitorDataTypes.ControllerMonitoringTypes)
                ? SystemDiagramCommandHelpers.CanExecuteIfSystemControllerMatched(
                    parameter,
                    selection,
                    host,
                    site)
                : SystemDiagramCommandHelpers.CanExecuteIfDiscoveredOrMatched(
                    parameter,
                    selection,
                    host,
                    site);
        }

#pragma warning disable CA1303 // Hostname is used as localized parameter
        /// <summary>
        /// The controller arrives already resolved by the DateTimeDialog content selector, and a
        /// null controller ends the command without a dialog. The hostname falls back to the
        /// symbol's default when no hardware alias is set.
        /// </summary>
        private static void OnDateTimeDialogCommand(
            ISystemModelContent? discoveryController,
            Composition.ICompositionHost host,
            DocumentEditSite? site)
        {
            if (discoveryController != null)
            {
                var hostname = discoveryController.GetValueOrProvidedSymbolDefault(DiscoverySymbols.HardwareAlias);
                var deploymentManager = host.GetSharedExportedValue<IDeploymentManager>();
                var operations = host.GetSharedExportedValue<ISystemDeploymentOperations>();

                // author system time settings page for unmatched connected device
                var dateTimeDialog = new DateTimeDialog(
                    hostname,
                    discoveryController,
                    deploymentManager,
                    operations);

                // Blocks until the user closes the modal dialog.
                dateTimeDialog.ShowModal(site?.RootVisual.Window);

                // Changes are applied only on an accepted dialog with data to save. The apply task
                // is not awaited, so the command returns at once and ConfigureDateTimeAsync
                // reports the outcome.
                if (dateTimeDialog.DialogResult == true && dateTimeDialog.DataToSave != null)
                {
                    // apply changes
                    ConfigureDateTimeAsync(
                        discoveryController,
                        hostname,
                        site,
                        dateTimeDialog.DataToSave).IgnoreAwait();
                }
            }
        }
#pragma warning restore CA1303

        /// <summary>
        /// Starts the date/time write, then tracks it through the progress info. Captions are built
        /// by inserting the hostname into the localized templates. The info is disposed only after
        /// the result has been shown, and the returned DeploymentResult comes from
        /// ShowOperationResultIfNeeded.
        /// </summary>
        private static async Task<DeploymentResult> ConfigureDateTimeAsync(
            ISystemModelContent discoveryContent,
            string hostname,
            DocumentEditSite? site,
            DateTimeData systemTime)
        {
            var trackingInfo = DeploymentManagerUtilities.BeginWriteSystemDateTime(
                discoveryContent,
                systemTime);

            using (var progressInfo = new OperationProgressInfo(trackingInfo)
            {
                ProgressCaption = string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.SystemDiagramCommands_ApplyDateTimeProgressDialogTitle,
                    hostname),
                ProgressMessage = string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.OperationInProgressMessage,
                    LocalizedStrings.SystemDiagramCommands_ApplyDateTimeInProgressMessage),
                SuccessCaption = string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.SystemDiagramCommands_ApplyDateTimeSuccessDialogTitle,
                    hostname),
                SuccessMessage = LocalizedStrings.SystemDiagramCommands_UpdatingPropertiesSuccessMessage,
                FailureCaption = string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.SystemDiagramCommands_ApplyDateTimeFailureDialogTitle,
                    hostname),
                FailureMessage = LocalizedStrings.SystemDiagramCommands_UpdatePropertiesFailureMessage,
                // Show the progress dialog after the operation is complete if it has not been shown
                ShowProgressImmediately = false,
                EditSite = site
            })
            {
                // Waits for the tracked operation while a spinner can be displayed.
                await OperationProgressUtilities.ShowSpinningProgressAsync(progressInfo);
                return OperationProgressUtilities.ShowOperationResultIfNeeded(progressInfo);
            }
        }

        /// <summary>
        /// Returns false when the content has no discovered match, when no
        /// IProductDeploymentOperations export exists, or when an InvalidStateException is thrown.
        /// Otherwise it returns the result of ReadDeviceDetailsData run through the deployment
        /// manager.
        /// </summary>
        public static async Task<bool> RefreshDeviceDetailsDataAsync(ISystemModelContent content)
        {
            var discoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content);
            if (discoveryContent is null)
            {
                return false;
            }

            try
            {
                var host = content.Curator.Host;
                var deploymentManager = host.GetSharedExportedValue<IDeploymentManager>();
                // Uses the OrDefault lookup so a missing export yields false instead of an
                // exception.
                var productDeploymentOperations = host.GetSharedExportedValueOrDefault<IProductDeploymentOperations>();
                if (productDeploymentOperations is null)
                {
                    return false;
                }
                return await deploymentManager.ExecuteAsync<bool>(productDeploymentOperations.ReadDeviceDetailsData, discoveryContent);
            }
            // This catch is needed to support designer discovery loading on ELNELIO
            // In the ELNELIO diagram, the content returned by the above methods might be removed from the document curator,
            // at which point compositionHost is null
            catch (InvalidStateException)
            {
                return false;
            }
        }
    }
}
