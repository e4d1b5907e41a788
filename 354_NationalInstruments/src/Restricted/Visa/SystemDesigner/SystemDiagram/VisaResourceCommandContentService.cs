/*
 * Supplies the configuration-pane commands and hardware-alias settings for VISA resources in a
 * system diagram. When the pane is built, AddVisaContent fills the identity group with the
 * resource name, GPIB or TCP/IP address readouts and editable vendor and model names, depending on
 * the resource kind and match state, and adds test panel launchers to the advanced group. Each
 * readout's update callback sends the first selected content, or its matching discovery content,
 * through UpdateSymbol, which writes display text into the command parameter. Vendor and model
 * edits go through ChangeStringSymbolAsync, which stores the typed text on the selected content.
 * The launchers start an external executable with the selected resource name.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.Restricted.Visa.SystemDesigner.SystemManagement;
using NationalInstruments.Visa.SystemDesigner;
using NationalInstruments.Visa.SystemDesigner.SystemModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Core.IO;
using NationalInstruments.Shell;
using Microsoft.Win32;
using NationalInstruments.Controls;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemDiagram
{
    // content service is used for Hardware Alias and Config Pane

    internal sealed class VisaResourceCommandContentService : CommandContentService, IWeightedKindService
    {
        /// <summary>
        /// Has no execute delegate, only an update callback, so it is a read-only readout of the
        /// discovery content's VISA resource name; multiple selection is off because every callback
        /// here uses only the first selected item.
        /// </summary>
        private static readonly ICommandEx ResourceNameCommand =
            new ShellSelectionRelayCommand(null, UpdateResourceName)
            {
                LabelTitle = LocalizedStrings.VisaResourceName,
                UniqueId = "NI:VISA:DisplayResourceNameCommand",
                Weight = 0.15,
                SupportsMultipleSelection = false
            };

        /// <summary>
        /// Added only for the two TCP/IP resource kinds checked in AddVisaContent; the address
        /// string is shown unchanged, or the "not available" text when absent.
        /// </summary>
        public static readonly ICommandEx TcpipIPv4AddressCommand =
            new ShellSelectionRelayCommand(null, UpdateTcpipIPv4Address)
            {
                LabelTitle = LocalizedStrings.TcpipIPv4Address,
                UniqueId = "NI:VISA:DisplayTcpipIPv4AddressCommand",
                Weight = 0.16,
                SupportsMultipleSelection = false
            };

        /// <summary>
        /// Added for every GPIB resource; the integer address is shown with ToString, so a primary
        /// address of 5 appears as "5".
        /// </summary>
        public static readonly ICommandEx GpibPrimaryAddressCommand =
            new ShellSelectionRelayCommand(null, UpdateGpibPrimaryAddress)
            {
                LabelTitle = LocalizedStrings.GpibPrimaryAddress,
                UniqueId = "NI:VISA:DisplayGpibPrimaryAddressCommand",
                Weight = 0.6,
                SupportsMultipleSelection = false
            };

        /// <summary>
        /// Added only when the discovery content reports a secondary address above -1; unlike the
        /// primary address, a missing value displays as an empty string.
        /// </summary>
        public static readonly ICommandEx GpibSecondaryAddressCommand =
            new ShellSelectionRelayCommand(null, UpdateGpibSecondaryAddress)
            {
                LabelTitle = LocalizedStrings.GpibSecondaryAddress,
                UniqueId = "NI:VISA:DisplayGpibSecondaryAddressCommand",
                Weight = 0.7,
                SupportsMultipleSelection = false
            };

        /// <summary>
        /// The two launcher commands share label, weight and icons and differ only in UniqueId,
        /// RequiredKeywords and the executable path handed to the shared callbacks.
        /// </summary>
        public static readonly ICommandEx LaunchTestPanelLinuxCommand =
            new ShellSelectionRelayCommand(
                (x, selection, y, z) => OnLaunchTestPanel(selection, LinuxTestPanelPath),
                (x, selection, y, z) => UpdateLaunchTestPanel(selection, LinuxTestPanelPath))
            {
                LabelTitle = LocalizedStrings.OpenVisaTestPanel,
                UniqueId = "NI:VISA:LaunchTestPanelLinuxCommand",
                Weight = 0.6,
                RequiredKeywords = OSInformation.LinuxKeyword.ToEnumerable(),
                LargeImageSource = ResourceHelpers.LoadImage(
                    ResourceHelpers.MakeResourceUri(
#pragma warning suppress 618
                        null, "NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/LaunchVISATestPanel_32x32.png")),
                SmallImageSource = ResourceHelpers.LoadImage(
                    ResourceHelpers.MakeResourceUri(
#pragma warning suppress 618
                        null, "NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/LaunchVISATestPanel_16x16.png"))
            };

        /// <summary>
        /// Uses the path read from the registry, which may be null; UpdateLaunchTestPanel then
        /// reports the command as unavailable.
        /// </summary>
        public static readonly ICommandEx LaunchTestPanelWindowsCommand =
            new ShellSelectionRelayCommand(
                (x, selection, y, z) => OnLaunchTestPanel(selection, WindowsTestPanelPath),
                (x, selection, y, z) => UpdateLaunchTestPanel(selection, WindowsTestPanelPath))
            {
                LabelTitle = LocalizedStrings.OpenVisaTestPanel,
                UniqueId = "NI:VISA:LaunchTestPanelCommand",
                Weight = 0.6,
                RequiredKeywords = OSInformation.WindowsKeyword.ToEnumerable(),
                LargeImageSource = ResourceHelpers.LoadImage(
                    ResourceHelpers.MakeResourceUri(
#pragma warning suppress 618
                        null, "NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/LaunchVISATestPanel_32x32.png")),
                SmallImageSource = ResourceHelpers.LoadImage(
                    ResourceHelpers.MakeResourceUri(
#pragma warning suppress 618
                        null, "NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/LaunchVISATestPanel_16x16.png"))
            };

        /// <summary>
        /// Fixed executable location for Linux; UpdateLaunchTestPanel checks that the file exists
        /// before enabling the launcher.
        /// </summary>
        private const string LinuxTestPanelPath = "/usr/bin/NIvisaic";
        /// <summary>
        /// Read once during static initialization; Registry.GetValue yields the null default when
        /// the key or value is absent, and the as-cast gives null for a non-string value. The
        /// launcher lambdas read this field only when invoked, so it being declared after them does
        /// not matter.
        /// </summary>
        private static readonly string WindowsTestPanelPath =
            Registry.GetValue(
                @"HKEY_LOCAL_MACHINE\SOFTWARE\National Instruments\UIXML\LaunchableApps\{7197D524-28A7-401A-A19E-1EABC5336AA1}",
                "Path",
            null) as string;

        /// <summary>
        /// Takes the stock vendor command's label and weight so it sits in the same place; both
        /// reading and writing use the selected content itself rather than its discovery content.
        /// </summary>
        public static readonly ICommandEx VendorName =
            new ShellSelectionRelayCommand(ChangeVendorName, UpdateVendorName)
            {
                LabelTitle = IdentityCommands.VendorName.LabelTitle,
                UniqueId = "NI:VISA:VendorNameCommand",
                SupportsMultipleSelection = false,
                Weight = IdentityCommands.VendorName.Weight
            };

        /// <summary>
        /// Same arrangement as VendorName, but for the system-model ModelName symbol.
        /// </summary>
        public static readonly ICommandEx ModelName =
            new ShellSelectionRelayCommand(ChangeModelName, UpdateModelName)
            {
                LabelTitle = IdentityCommands.ModelName.LabelTitle,
                UniqueId = "NI:VISA:ModelNameCommand",
                SupportsMultipleSelection = false,
                Weight = IdentityCommands.ModelName.Weight
            };

        /// <summary>
        /// Everything AddVisaContent adds happens inside the configuration-pane scope, which closes
        /// when the using block disposes it.
        /// </summary>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                AddVisaContent(context, content);
            }
        }

        /// <summary>
        /// Non-VISA content gets an empty alias string.
        /// </summary>
        protected override string GetUserFacingHardwareAliasStringCore(ISystemModelContent content)
        {
            return content.IsVisaContent() ? LocalizedStrings.VisaAliasName : string.Empty;
        }

        /// <summary>
        /// Only VISA content is switched to alias-only display; other content keeps whatever
        /// settings it arrived with.
        /// </summary>
        protected override void ConfigureHardwareAliasCommandCore(ISystemModelContent content, HardwareAliasDisplaySettings settings)
        {
            if (content.IsVisaContent())
            {
                settings.DisplayType = SystemDocumentCommandHardwareNameDisplayType.AliasOnly;
            }
        }



        /// <summary>
        /// Constant weight reported through IWeightedKindService.
        /// </summary>
        public double Weight
        {
            get { return 0.6; }
        }

        /// <summary>
        /// Non-VISA content returns at once, leaving the context unchanged. PXI generic peripheral
        /// modules keep the stock vendor and model commands; all other VISA kinds get the local
        /// replacements. The identity group is opened a second time for the kind-specific readouts.
        /// </summary>
        private void AddVisaContent(ICommandPresentationContext context, ISystemModelContent content)
        {
            if (!content.IsVisaContent())
            {
                return;
            }

            if (!content.IsKind<PxiGenericPeripheralModuleBaseKind>())
            {
                using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                {

                    // The stock commands are removed first so the pane does not show two vendor
                    // and two model rows.
                    context.Remove(IdentityCommands.VendorName);
                    context.Remove(IdentityCommands.ModelName);

                    // An exactly matched resource shows vendor and model as static text; otherwise
                    // they appear in text boxes so the user can enter them.
                    ICommandVisualFactory visualFactory = 
                        content.GetMatchState().IsExactlyMatched() ? StaticTextFactory.ForConfigurationPane : TextBoxFactory.ForConfigurationPane;
                    context.Add(VendorName, visualFactory);
                    context.Add(ModelName, visualFactory);
                }
            }


            // The kind checks below form an else-if chain, so only the first matching kind
            // contributes rows or removals.
            using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
            {
                context.Add(ResourceNameCommand, StaticTextFactory.ForConfigurationPane);

                if (content.IsKind<VisaGpibResourceKind>())
                {
                    // The secondary address is read from the matching discovery content; if none
                    // exists, the null-conditional yields null and ?? false skips the row.
                    context.Add(GpibPrimaryAddressCommand, StaticTextFactory.ForConfigurationPane);

                    // Is the GPIB secondary address valid (greater than -1)?
                    if (content.FindMatchingDiscoveryContent()? .CheckValue<int>(VisaSymbols.GpibSecondaryAddress, sa => sa > -1) ?? false)
                    {
                        context.Add(GpibSecondaryAddressCommand, StaticTextFactory.ForConfigurationPane);
                    }
                }
                else if (content.IsKind<VisaTcpipAlrirenResourceKind>() || content.IsKind<VisaTcpipSocketResourceKind>())
                {
                    // Both TCP/IP kinds share the same IPv4 address readout.
                    context.Add(TcpipIPv4AddressCommand, StaticTextFactory.ForConfigurationPane);
                }
                else if (content.IsKind<VisaPcieResourceKind>())
                {
                    // PCIe resources use neither IdentityCommands.SerialNumber nor IdentityCommands.SlotNumber.
                    context.Remove(IdentityCommands.SerialNumber);
                    context.Remove(IdentityCommands.SlotNumber);
                }
                else if (content.IsKind<PxiGenericPeripheralModuleBaseKind>())
                {
                    // PXI generic peripheral modules drop only the serial number and keep the slot
                    // number, unlike PCIe resources.
                    context.Remove(IdentityCommands.SerialNumber);
                }
            }

            // Both launchers are added unconditionally; they differ in RequiredKeywords and in the
            // path each one checks.
            using (context.AddGroup(AdvancedCommands.Group, WrapPanelLayoutFactory.ForConfigurationPane))
            {
                context.Add(LaunchTestPanelLinuxCommand);
                context.Add(LaunchTestPanelWindowsCommand);
            }

        }

        #region Command Callbacks

        /// <summary>
        /// Reads the resource name from the discovery content matched to the first selected item,
        /// since UpdateSymbol's useDiscoveryContent defaults to true.
        /// </summary>
        private static bool UpdateResourceName(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            ISystemModelContent selectedContent = selection.GetSelectedSystemModelContents().FirstOrDefault();
            // The identity formatter and accept-all validator show any stored string as is; only
            // an absent value falls back to the "not available" text.
            return UpdateSymbol(parameter, selectedContent, VisaSymbols.VisaResourceName, formatter: v => v, valueValidatorFunc: v => true, defaultValue: IdentityCommands.ValueNotAvailable);
        }

        private static bool UpdateTcpipIPv4Address(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            ISystemModelContent selectedContent = selection.GetSelectedSystemModelContents().FirstOrDefault();
            return UpdateSymbol(parameter, selectedContent, VisaSymbols.TcpipIPv4Address, formatter: v => v, valueValidatorFunc: v => true, defaultValue: IdentityCommands.ValueNotAvailable);
        }

        private static bool UpdateGpibPrimaryAddress(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            ISystemModelContent selectedContent = selection.GetSelectedSystemModelContents().FirstOrDefault();
            // Any integer, including 0, passes the validator and is formatted with ToString.
            return UpdateSymbol(parameter, selectedContent, VisaSymbols.GpibPrimaryAddress, formatter: v => v.ToString(), valueValidatorFunc: v => true, defaultValue: IdentityCommands.ValueNotAvailable);
        }

        private static bool UpdateGpibSecondaryAddress(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            ISystemModelContent selectedContent = selection.GetSelectedSystemModelContents().FirstOrDefault();
            // An empty default keeps the row blank instead of showing the "not available" text.
            return UpdateSymbol(parameter, selectedContent, VisaSymbols.GpibSecondaryAddress, formatter: v => v.ToString(), valueValidatorFunc: v => true, defaultValue: string.Empty);
        }

        /// <summary>
        /// Enabled only when a discovery content is selected, it has a resource name, and the path
        /// is non-empty and names an existing file; a missing registry entry on Windows yields a
        /// null path and therefore false.
        /// </summary>
        private static bool UpdateLaunchTestPanel(IEnumerable<IViewModel> selection, string path)
        {
            ISystemModelContent selectedContent = selection.FindSelectedDiscoveryContents().FirstOrDefault();
            return selectedContent != null
                && selectedContent.IsValueSet(VisaSymbols.VisaResourceName)
                && !string.IsNullOrEmpty(path)
                && LongPathFile.Exists(path);
        }

        /// <summary>
        /// A resource name of GPIB0::5::INSTR produces the arguments "--rsrc GPIB0::5::INSTR". With
        /// UseShellExecute false the path is started directly as an executable. Only Win32Exception
        /// is caught and logged; other exceptions propagate to the caller.
        /// </summary>
        private static void OnLaunchTestPanel(IEnumerable<IViewModel> selection, string path)
        {
            ISystemModelContent selectedContent = selection.FindSelectedDiscoveryContents().FirstOrDefault();
            // Always use '--rsrc' for the argument so we don't have to worry about whether the resource name is one or two words
            string args = string.Format(CultureInfo.InvariantCulture, "--rsrc {0}", selectedContent.GetValue<string>(VisaSymbols.VisaResourceName));
            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(path, args) { UseShellExecute = false });
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                Log.ReportErrorInternal(0, "A Win32Exception was caught trying to launch a VISA Test Panel:\n" + e.Message);
            }
        }

        /// <summary>
        /// The execute callback returns immediately; IgnoreAwait lets the asynchronous write finish
        /// in the background.
        /// </summary>
        private static void ChangeVendorName(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(ChangeStringSymbolAsync(parameter, selection, NationalInstruments.SystemManagement.DiscoverySymbols.VendorName, host, site));
        }

        /// <summary>
        /// Reads the vendor name from the selected content rather than its discovery content,
        /// matching where ChangeVendorName writes it.
        /// </summary>
        private static bool UpdateVendorName(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            ISystemModelContent selectedContent = selection.GetSelectedSystemModelContents().FirstOrDefault();

            return UpdateSymbol(parameter, selectedContent, NationalInstruments.SystemManagement.DiscoverySymbols.VendorName, formatter: v => v, valueValidatorFunc: v => true, defaultValue: IdentityCommands.ValueNotAvailable, useDiscoveryContent: false);
        }

        private static void ChangeModelName(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(ChangeStringSymbolAsync(parameter, selection, NationalInstruments.SystemModel.Symbols.ModelName, host, site));
        }

        private static bool UpdateModelName(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            ISystemModelContent selectedContent = selection.GetSelectedSystemModelContents().FirstOrDefault();

            return UpdateSymbol(parameter, selectedContent, NationalInstruments.SystemModel.Symbols.ModelName, formatter: v => v, valueValidatorFunc: v => true, defaultValue: IdentityCommands.ValueNotAvailable, useDiscoveryContent: false);
        }

        /// <summary>
        /// An empty selection returns without writing anything. The pending blocking edit is
        /// completed only after the awaited write finishes, so the edit does not end before the new
        /// value is stored.
        /// </summary>
        private static async Task ChangeStringSymbolAsync(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            DynamicPropertySymbol<string> symbol,
            ICompositionHost host,
            DocumentEditSite site)
        {
            ISystemModelContent selectedContent = selection.GetSelectedSystemModelContents().FirstOrDefault();
            if (selectedContent == null)
            {
                return;
            }

            string text = TextCommandParameter.GetText(parameter);
            await SystemDiagramCommandHelpers.SetValueOnContentAsync(selectedContent, symbol, text);
            MetaDiagramCommandUtilities.CompletePendingBlockingEdit(selection);
        }

        /// <summary>
        /// Always returns true, so these readouts are never disabled; the only outcome that varies
        /// is the text written into the parameter.
        /// </summary>
        private static bool UpdateSymbol<TValue>(ICommandParameter parameter,
                                                 ISystemModelContent selectedContent,
                                                 DynamicPropertySymbol<TValue> symbol,
                                                 Func<TValue, string> formatter,
                                                 Func<TValue, bool> valueValidatorFunc,
                                                 string defaultValue,
                                                 bool useDiscoveryContent = true)
        {
            string displayValue = defaultValue;
            // With useDiscoveryContent true the value comes from the matching discovery content;
            // if there is none, the default text is shown.
            ISystemModelContent contentToUse = useDiscoveryContent ? selectedContent.FindMatchingDiscoveryContent() : selectedContent;
            if (contentToUse != null)
            {
                TValue value;
                // A missing value or one rejected by the validator both give defaultValue, so a
                // stored secondary address of -1 with a validator of v > -1 would display the
                // default.
                displayValue = contentToUse.TryGetValue(symbol, out value) && valueValidatorFunc(value)
                            ? formatter(value)
                            : defaultValue;
            }
            // The text is written on every call, so an earlier value is replaced even when the new
            // result is the default.
            TextCommandParameter.SetText(parameter, displayValue);
            return true;
        }

        #endregion
    }
}
