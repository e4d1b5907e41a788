/*
 * Builds the configuration pane commands for system model content recognised as a VISA resource.
 * Static read-only fields define text, launcher, link and group commands once, and the override
 * places them into groups chosen by the content's kind and match state. Private static helpers
 * supply the enable, hide and argument callbacks those commands call later. LaunchIDNetLink also
 * records a usage event carrying the content's model name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.UsageDataLogging;
using NationalInstruments.Visa.SystemDesign.Resources;
using NationalInstruments.Visa.SystemDesign.SystemManagement;
using NationalInstruments.Visa.SystemDesign.SystemModel;

namespace NationalInstruments.Visa.SystemDesign.SystemDiagram
{
    /// <summary>
    /// IWeightedKindService supplies the Weight below, and the CommandContentService base calls the
    /// override for each content shown.
    /// </summary>
    internal sealed class VisaResourceCommandContentService : CommandContentService, IWeightedKindService
    {
        #region fields    

        /// <summary>
        /// Prefix for the help and unique IDs of every command built here, so the IDs share one
        /// domain.
        /// </summary>
        private const string VisaCommandDomain = "NI:VISA";
        private const string IDNetUrl = @"https://www.drivers.example/idnet";
        /// <summary>
        /// Passed unchanged as the menu item identifier when ExecuteVisaOptions launches the
        /// external configuration tool.
        /// </summary>
        private const string VisaOptionsMenuItemMoniker = "NIIM::52~~~~{7CA60346-B4BB-11D3-8C4F-00A02416C493}" +
                                                          "~~~~{8DF12EF0-9B63-4346-99D9-34B3172FFFBA},{F2C75E90-C860-11d3-8C65-00A02416C493}";
        /// <summary>
        /// The test panel launcher uses this executable path on Linux and the registry key below to
        /// find the program on Windows.
        /// </summary>
        private const string VisaTestPanelLinuxPath = "/usr/bin/NIvisaic";
        private const string VisaTestPanelRegKey = @"SOFTWARE\National Instruments\UIXML\LaunchableApps\{7197D524-28A7-401A-A19E-1EABC5336AA1}";

        internal const string LabVIEWRegistryKey = @"SOFTWARE\National Instruments\LabVIEW\CurrentVersion";
        internal const string WindowsLabVIEWExecutable = @"LabVIEW.exe";
        /// <summary>
        /// The combined help-relative path is wrapped in double quotes, so the spaces in the VI
        /// file name reach the launched program as a single argument.
        /// </summary>
        private static readonly string _findInstrumentDriversVIPath = $@"""{Core.IO.LongPath.Combine("help", "_Find Instrument Drivers.vi")}""";
        #endregion

        #region commands
        /// <summary>
        /// Loaded once during static initialisation to supply VisaOptionsCommand's large image.
        /// </summary>
        private static readonly LazyVectorSource _configureVector
            = new LazyVectorSource(typeof(VisaResourceCommandContentService), "Resources/NineGridImages",
                "Configure_32x32.xml");
        /// <summary>
        /// Runs ExecuteVisaOptions only when CanExecuteVisaOptions returns true.
        /// </summary>
        public static readonly ICommandEx VisaOptionsCommand = new ShellRelayCommand(ExecuteVisaOptions, CanExecuteVisaOptions)
        {
            LabelTitle = LocalizedStrings.ConfigureVisa,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(VisaCommandDomain, nameof(VisaOptionsCommand)),
            LargeImageSource = _configureVector.LoadToImage(),
            Weight = 0.56
        };
        public static readonly ICommandEx ResourceNameCommand
            = new TextCommandBuilder()
                .WithLabelTitle(LocalizedStrings.VisaResourceName)
                .WithUniqueId(VisaCommandDomain, "DisplayResourceNameCommand")
                .WithWeight(0.15)
                .WithDiscoveryContentRequired()
                .WithReadOnlySymbol(VisaSymbols.VisaResourceName)
                .ToCommand();

        public static readonly ICommandEx TcpAddressCommand
            = new TextCommandBuilder()
                .WithLabelTitle(LocalizedStrings.TcpipIPv4Address)
                .WithUniqueId(VisaCommandDomain, "DisplayTcpipIPv4AddressCommand")
                .WithWeight(0.16)
                .WithDiscoveryContentPreferred()
                .WithReadOnlySymbol(VisaSymbols.TcpAddress)
                .ToCommand();

        public static readonly ICommandEx GpibPrimaryAddressCommand
            = new TextCommandBuilder()
                .WithLabelTitle(LocalizedStrings.GpibPrimaryAddress)
                .WithUniqueId(VisaCommandDomain, "DisplayGpibPrimaryAddressCommand")
                .WithWeight(0.6)
                .WithDiscoveryContentPreferred()
                .WithReadOnlySymbol<int>(VisaSymbols.GpibPrimaryAddress, v => v.ToString(CultureInfo.CurrentCulture))
                .ToCommand();

        /// <summary>
        /// Unlike the primary address, this command has an empty-string default. It is added only
        /// when discovery reports a secondary address above -1.
        /// </summary>
        public static readonly ICommandEx GpibSecondaryAddressCommand
                = new TextCommandBuilder()
                    .WithLabelTitle(LocalizedStrings.GpibSecondaryAddress)
                    .WithUniqueId(VisaCommandDomain, "DisplayGpibSecondaryAddressCommand")
                    .WithWeight(0.7)
                    .WithDiscoveryContentPreferred()
                    .WithReadOnlySymbol<int>(VisaSymbols.GpibSecondaryAddress, v => v.ToString(CultureInfo.CurrentCulture))
                    .WithDefaultValue(string.Empty)
                    .ToCommand();

        /// <summary>
        /// The launcher receives its arguments from GetVisaTestPanelArguments. It stays visible but
        /// is disabled while the content has no VISA resource name set.
        /// </summary>
        public static readonly ICommandEx LaunchTestPanelCommand
            = new UtilityLauncherCommandBuilder()
                .WithLabelTitle(LocalizedStrings.OpenVisaTestPanel)
                .WithUniqueId(VisaCommandDomain, "LaunchTestPanelCommand")
                .WithWeight(0.6)
                .WithLinuxExecutablePath(VisaTestPanelLinuxPath)
                .WithRegistryPath(VisaTestPanelRegKey)
                .WithArgumentSelector(GetVisaTestPanelArguments)
                .AsDisabledWhen(s => !ContentHasVisaResourceName(s))
                .ToCommand();

        /// <summary>
        /// The relay command has a null action and only titles the group that holds the driver
        /// search commands.
        /// </summary>
        public static readonly ICommandEx ThirdPartyInstrumentDriversGroup =
            new ShellRelayCommand(null)
            {
                LabelTitle = LocalizedStrings.ThirdPartyInstrumentDriversGroup,
                UniqueId = ContextHelpHelper.CreateCommandHelpId(VisaCommandDomain, nameof(ThirdPartyInstrumentDriversGroup)),
                Weight = 0.9,
            };

        /// <summary>
        /// Required only on Windows, it launches the executable located through the registry key
        /// with the quoted help VI path. It is hidden rather than disabled when CanLaunchIDFinder
        /// fails.
        /// </summary>
        public static readonly ICommandEx LaunchIDFinderCommand
                = new UtilityLauncherCommandBuilder()
                .WithLabelTitle(LocalizedStrings.OpenIDFinder)
                .WithUniqueId(VisaCommandDomain, "LaunchIDFinderCommand")
                .WithWeight(0.9)
                .WithRequiredKeywords(OSInformation.WindowsKeyword)
                .WithRegistryPath(LabVIEWRegistryKey)
                .WithWindowsExecutableName(WindowsLabVIEWExecutable)
                .WithArguments(_findInstrumentDriversVIPath)
                .AsHiddenWhen(s => !CanLaunchIDFinder(s))
                .ToCommand();

        public static readonly ICommandEx LaunchIDNetLinkCommand
                = new ContentActionCommandBuilder()
                .WithUniqueId(VisaCommandDomain, "LaunchIDNetLinkCommand")
                .WithLabelTitle(LocalizedStrings.SearchIDNetLinkText)
                .WithWeight(0.91)
                .WithCommandAction(LaunchIDNetLink)
                .ToCommand();

        /// <summary>
        /// Replaces the read-only identity vendor command with one that writes
        /// DiscoverySymbols.VendorName. After each set it finishes any pending blocking edit on the
        /// view model.
        /// </summary>
        public static readonly ICommandEx VendorName = new TextCommandBuilder()
                    .WithLabelTitle(IdentityCommands.VendorName.LabelTitle)
                    .WithUniqueId(VisaCommandDomain, "VendorNameCommand")
                    .WithWeight(IdentityCommands.VendorName.Weight)
                    .WithReadWriteSymbol(DiscoverySymbols.VendorName)
                    .WithPostSetValueAction((c, vm, __) => CompletePendingBlockingEditAsync(vm))
                    .ToCommand();

        /// <summary>
        /// Mirrors VendorName for the model name, writing Symbols.ModelName and completing the
        /// pending edit after each set.
        /// </summary>
        public static readonly ICommandEx ModelName = new TextCommandBuilder()
                    .WithLabelTitle(IdentityCommands.ModelName.LabelTitle)
                    .WithUniqueId(VisaCommandDomain, "ModelNameCommand")
                    .WithWeight(IdentityCommands.ModelName.Weight)
                    .WithReadWriteSymbol(Symbols.ModelName)
                    .WithPostSetValueAction((c, vm, __) => CompletePendingBlockingEditAsync(vm))
                    .ToCommand();

        public static readonly ICommandEx LanDeviceNameCommand
            = new TextCommandBuilder()
                .WithLabelTitle(LocalizedStrings.LanDeviceName)
                .WithUniqueId(VisaCommandDomain, "LanDeviceName")
                .WithWeight(0.11)
                .WithDiscoveryContentRequired()
                .WithReadOnlySymbol(VisaSymbols.LanDeviceName)
                .ToCommand();
        #endregion

        #region overrides

        /// <summary>
        /// Adds nothing for non-VISA content. Otherwise it attaches the test panel command and then
        /// fills the identity, device details, driver details and advanced groups, in that order,
        /// inside one configuration pane scope.
        /// </summary>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            if (!VisaSystemManagementUtilities.IsVisaContent(content))
                return;
            // This call sits outside the AddConfigurationPaneContent scope, so the test panel
            // command is registered separately from the pane groups.
            SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, LaunchTestPanelCommand);
            using (context.AddConfigurationPaneContent())
            {
                // PXI peripheral modules keep the default identity vendor and model commands. For
                // other kinds, those commands are removed and replaced by the VISA versions below.
                if (!content.IsKind<PxiGenericPeripheralModuleBaseKind>())
                {
                    using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                    {
                        context.Remove(IdentityCommands.VendorName);
                        context.Remove(IdentityCommands.ModelName);
                        // Exactly matched content shows vendor and model as static text. Any other
                        // match state gets text boxes, so the user can type the identity in.
                        var f = content.GetMatchState().IsExactlyMatched()
                            ? StaticTextFactory.ForConfigurationPane
                            : TextBoxFactory.ForConfigurationPane;
                        context.Add(VendorName, f);
                        context.Add(ModelName, f);
                    }
                }
                // The identity group is opened again to add the resource name and the
                // kind-specific rows after the vendor and model handling.
                using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                {
                    context.Add(ResourceNameCommand, StaticTextFactory.ForConfigurationPane);
                    if (content.IsKind<VisaGpibResourceKind>())
                    {
                        context.Add(GpibPrimaryAddressCommand, StaticTextFactory.ForConfigurationPane);
                        // A missing discovery content makes the expression null, and null compared
                        // with true is false, as is a value of -1. For example, a secondary
                        // address of 0 adds the row, while -1 leaves it out.
                        if (content.FindMatchingDiscoveryContent()
                                   ?.CheckValue(VisaSymbols.GpibSecondaryAddress, sa => sa > -1) == true)
                        {
                            context.Add(GpibSecondaryAddressCommand, StaticTextFactory.ForConfigurationPane);
                        }
                    }
                    else if (content.IsKind<VisaTcpAlrirenResourceKind>() || content.IsKind<VisaTcpSocketResourceKind>())
                    {
                        context.Add(TcpAddressCommand, StaticTextFactory.ForConfigurationPane);
                    }
                    else if (content.IsKind<VisaPcieResourceKind>())
                    {
                        //PCIe devices should not show these properties
                        context.Remove(IdentityCommands.SerialNumber);
                        // Removing these commands inside this group scope drops them from the pane
                        // for PCIe content.
                        context.Remove(IdentityCommands.SlotNumber);
                    }
                    else if (content.IsKind<PxiGenericPeripheralModuleBaseKind>())
                    {
                        // PXI peripheral modules should not show serial number until it is properly surfaced.
                        context.Remove(IdentityCommands.SerialNumber);
                    }
                }
                using (context.AddGroup(DeviceDetailsCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                {
                    context.Add(LanDeviceNameCommand, StaticTextFactory.ForConfigurationPane);
                }
                // The driver search commands sit in a nested group inside the driver details
                // group. The IDNet command renders as a hyperlink button.
                using (context.AddGroup(DriverDetailsCommands.Group))
                {
                    using (context.AddGroup(ThirdPartyInstrumentDriversGroup))
                    {
                        context.Add(LaunchIDFinderCommand);
                        context.Add(LaunchIDNetLinkCommand, new HyperlinkButtonFactory());
                    }
                }

                using (context.AddGroup(AdvancedCommands.Group, WrapPanelLayoutFactory.ForConfigurationPane))
                {
                    context.Add(VisaOptionsCommand);

                }
            }
        }
        #endregion

        #region IWeightedKindService

        /// <summary>
        /// Fixed weight reported to the weighted kind service.
        /// </summary>
        public double Weight => 0.6;

        #endregion

        #region private static methods
          private static bool CanExecuteVisaOptions(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            // Requires the launcher to be installed and its previous launch task to have finished,
            // so a second click while a launch is still running is disabled.
            return NiMaxLauncherUtilities.IsInstalled && NiMaxLauncherUtilities.LastLaunch.IsCompleted;
        }
        private static void ExecuteVisaOptions(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
                // The returned task is discarded, so the command returns at once and any failure
                // in the launch is not observed here.
                NiMaxLauncherUtilities.LaunchApplicationAndInvokeCommandAsync(VisaOptionsMenuItemMoniker, 5000)
                    .IgnoreAwait();
        }
        /// <summary>
        /// Null content makes the comparison with true false, so content without a resource name
        /// set counts as lacking one.
        /// </summary>
        private static bool ContentHasVisaResourceName(UtilityLauncherCanExecuteState state) =>
            state.Content?.IsValueSet(VisaSymbols.VisaResourceName) == true;

        private static string GetVisaTestPanelArguments(ISystemModelContent discoveryContent)
        {
            var resourceName = discoveryContent.GetValue(VisaSymbols.VisaResourceName);
            // Embedded double quotes are backslash-escaped. For example, a"b becomes --rsrc
            // "a\"b". A null name concatenates as empty, which yields --rsrc "".
            return "--rsrc \"" + resourceName?.Replace("\"", "\\\"") + "\"";
        }

        private static bool CanLaunchIDFinder(UtilityLauncherCanExecuteState state)
        {
            // The executable check keeps the command hidden on machines where the launcher found
            // no program, even when a resource name exists.
            return ContentHasVisaResourceName(state) && state.ExecutableExists;
        }
        private static void LaunchIDNetLink(ISystemModelContent content, DocumentEditSite site)
        {
            // The browser opens before logging, so the page still launches if logging fails
            // afterwards.
            Core.LaunchWebBrowserHelpers.LaunchWebBrowser(new Uri(IDNetUrl));
            LogCeipData(LaunchIDNetLinkCommand, content);
        }
        /// <summary>
        /// The edit completion runs synchronously, so an already completed task satisfies the
        /// post-set action's Task signature.
        /// </summary>
        private static Task CompletePendingBlockingEditAsync(IViewModel viewModel)
        {
            MetaDiagramCommandUtilities.CompletePendingBlockingEdit(viewModel.ToEnumerable());
            return Task.CompletedTask;
        }

        /// <summary>
        /// The event name is the command's UniqueId followed by ":Execute", attributed to the
        /// configuration pane, with the content's model name attached under the key "Model".
        /// </summary>
        private static void LogCeipData(ICommandEx command, ISystemModelContent content)
        {
            //Log user action
            var metadata = UserActionMetadataHelper.Create(command.UniqueId + ":Execute", CommandSourceType.Execute, "ConfigurationPane");

            //Add the model to the data
            var model = content.GetModelName();
            metadata.AddCustomMetadata("Model", model);

            //Log the event
            UserActionUsageEvent.LogUserAction(metadata);
        }
        #endregion
    }
}
