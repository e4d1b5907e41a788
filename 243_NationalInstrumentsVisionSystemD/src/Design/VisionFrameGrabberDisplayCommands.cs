/*
 * Defines eight read-only property commands, each showing one value of the selected frame grabber
 * item as text. Each command is a ShellSelectionRelayCommand with no execute action. Its
 * canExecute callback is one of the Update methods below. That method takes the first selected
 * IProvideSystemDocumentContent and hands VisionCommandHelpers.UpdateStaticTextField a lambda that
 * reads one VisionSymbols key. PciBus and PciDevice are read as uint and formatted with ToString,
 * and the other six are read as strings. The static constructor builds every command once, so the
 * public fields are set before any code can read them.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.Design
{
    /// <summary>
    /// Vision frame grabber display commands
    /// </summary>
    public static class VisionFrameGrabberDisplayCommands
    {
        /// <summary>
        /// PCI bus command.
        /// </summary>
        public static readonly ICommandEx PciBus;

        /// <summary>
        /// PCI device command.
        /// </summary>
        public static readonly ICommandEx PciDevice;

        /// <summary>
        /// Signal type command.
        /// </summary>
        public static readonly ICommandEx SignalType;

        /// <summary>
        /// On board memory command.
        /// </summary>
        public static readonly ICommandEx OnBoardMemory;

        /// <summary>
        /// Maximum PCI Express (PCIe) lane width command.
        /// </summary>
        public static readonly ICommandEx MaxPcieLaneWidth;

        /// <summary>
        /// Current PCI Express (PCIe) lane width command.
        /// </summary>
        public static readonly ICommandEx CurrentPcieLaneWidth;

        /// <summary>
        /// Maximum PCI Express (PCIe) link speed command.
        /// </summary>
        public static readonly ICommandEx MaxPcieLinkSpeed;

        /// <summary>
        /// Current PCI Express (PCIe) link speed command.
        /// </summary>
        public static readonly ICommandEx CurrentPcieLinkSpeed;

        /// <summary>
        /// Weight values for the eight commands, rising in steps of 0.01 from 0.43 to 0.50. Their
        /// order differs from the field declaration order: OnBoardMemory (0.45) comes before
        /// SignalType (0.46), and each Current PCIe command comes before its Max counterpart.
        /// </summary>
        private const double PciBusWeight = 0.43;
        private const double PciDeviceWeight = 0.44;
        private const double OnBoardMemoryWeight = 0.45;
        private const double SignalTypeWeight = 0.46;
        private const double CurrentPcieLaneWidthWeight = 0.47;
        private const double MaxPcieLaneWidthWeight = 0.48;
        private const double CurrentPcieLinkSpeedWeight = 0.49;
        private const double MaxPcieLinkSpeedWeight = 0.50;

        /// <summary>
        /// Ignores host and site; they are present only so the method fits the canExecute delegate
        /// it is passed to in the static constructor.
        /// </summary>
        private static bool UpdatePciBus(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            // FirstOrDefault gives null when no selected view model implements
            // IProvideSystemDocumentContent, and that null goes straight to the helper. Any
            // further matching items are ignored, which agrees with SupportsMultipleSelection
            // being false.
            return VisionCommandHelpers.UpdateStaticTextField(parameter, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(), x =>
            {
                // The value is read as uint. A stored bus number of 5 becomes "5", while a missing
                // key becomes an empty string rather than "0", so an absent value never looks like
                // bus 0.
                return x.TryGetValue(VisionSymbols.PciBus, out uint value) ? value.ToString() : string.Empty;
            });
        }

        /// <summary>
        /// Same shape as UpdatePciBus, but keyed on VisionSymbols.PciDevice.
        /// </summary>
        private static bool UpdatePciDevice(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            return VisionCommandHelpers.UpdateStaticTextField(parameter, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(), x =>
            {
                // Uses the same uint-to-text conversion as the bus reader, so device 0 shows "0"
                // and a missing value shows nothing.
                return x.TryGetValue(VisionSymbols.PciDevice, out uint value) ? value.ToString() : string.Empty;
            });
        }

        /// <summary>
        /// From here on every value is read as a string and passed through unchanged.
        /// </summary>
        private static bool UpdateSignalType(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            return VisionCommandHelpers.UpdateStaticTextField(parameter, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(), x =>
            {
                // The only substitution is for a missing key, which becomes an empty string.
                return x.TryGetValue(VisionSymbols.SignalType, out string value) ? value : string.Empty;
            });
        }

        /// <summary>
        /// Reads the memory figure as stored text, so whatever format the stored string has is
        /// shown as it is.
        /// </summary>
        private static bool UpdateOnBoardMemory(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            return VisionCommandHelpers.UpdateStaticTextField(parameter, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(), x =>
            {
                return x.TryGetValue(VisionSymbols.OnBoardMemory, out string value) ? value : string.Empty;
            });
        }

        /// <summary>
        /// Lane width is read as a string, not a number, so no formatting or unit is added here.
        /// </summary>
        private static bool UpdateMaxPcieLaneWidth(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            return VisionCommandHelpers.UpdateStaticTextField(parameter, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(), x =>
            {
                return x.TryGetValue(VisionSymbols.MaxPcieLaneWidth, out string value) ? value : string.Empty;
            });
        }

        /// <summary>
        /// Reads the current lane width, paired with the maximum read by UpdateMaxPcieLaneWidth.
        /// </summary>
        private static bool UpdateCurrentPcieLaneWidth(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            return VisionCommandHelpers.UpdateStaticTextField(parameter, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(), x =>
            {
                return x.TryGetValue(VisionSymbols.CurrentPcieLaneWidth, out string value) ? value : string.Empty;
            });
        }

        /// <summary>
        /// Link speed is also kept as stored text, so its unit and format come from the stored
        /// value.
        /// </summary>
        private static bool UpdateMaxPcieLinkSpeed(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            return VisionCommandHelpers.UpdateStaticTextField(parameter, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(), x =>
            {
                return x.TryGetValue(VisionSymbols.MaxPcieLinkSpeed, out string value) ? value : string.Empty;
            });
        }

        /// <summary>
        /// Reads the current link speed, paired with the maximum read by UpdateMaxPcieLinkSpeed.
        /// </summary>
        private static bool UpdateCurrentPcieLinkSpeed(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            return VisionCommandHelpers.UpdateStaticTextField(parameter, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(), x =>
            {
                return x.TryGetValue(VisionSymbols.CurrentPcieLinkSpeed, out string value) ? value : string.Empty;
            });
        }

        /// <summary>
        /// Runs once before the first access to any member of the class. It builds the eight
        /// commands with identical settings except label, help id, weight and update callback.
        /// </summary>
        static VisionFrameGrabberDisplayCommands()
        {
            // With execute null, the command does nothing when invoked; all its work happens in
            // canExecute. Both selection flags are false, and UIType is "textBox". The help id
            // joins the shared "NI.Vision.Design" prefix with a per-command name.
            PciBus = new ShellSelectionRelayCommand(execute: null, canExecute: UpdatePciBus)
            {
                LabelTitle = LocalizedStrings.PciBusLabel,
                UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionPciBusCommand"),
                Weight = PciBusWeight,
                SupportsMultipleSelection = false,
                SupportsEmptySelection = false,
                UIType = "textBox"
            };

            // Same settings as PciBus, with the device label, help id and weight.
            PciDevice = new ShellSelectionRelayCommand(execute: null, canExecute: UpdatePciDevice)
            {
                LabelTitle = LocalizedStrings.PciDeviceLabel,
                UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionPciDeviceCommand"),
                Weight = PciDeviceWeight,
                SupportsMultipleSelection = false,
                SupportsEmptySelection = false,
                UIType = "textBox"
            };

            // SignalType uses the string reader, with the same selection and UI settings as the
            // PCI commands.
            SignalType = new ShellSelectionRelayCommand(execute: null, canExecute: UpdateSignalType)
            {
                LabelTitle = LocalizedStrings.SignalTypeLabel,
                UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionSignalTypeCommand"),
                Weight = SignalTypeWeight,
                SupportsMultipleSelection = false,
                SupportsEmptySelection = false,
                UIType = "textBox"
            };

            // OnBoardMemory gets weight 0.45, which is below SignalType's 0.46 although it is
            // declared after it.
            OnBoardMemory = new ShellSelectionRelayCommand(execute: null, canExecute: UpdateOnBoardMemory)
            {
                LabelTitle = LocalizedStrings.OnBoardMemoryLabel,
                UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionOnBoardMemoryCommand"),
                Weight = OnBoardMemoryWeight,
                SupportsMultipleSelection = false,
                SupportsEmptySelection = false,
                UIType = "textBox"
            };

            // MaxPcieLaneWidth gets weight 0.48, one step above CurrentPcieLaneWidth.
            MaxPcieLaneWidth = new ShellSelectionRelayCommand(execute: null, canExecute: UpdateMaxPcieLaneWidth)
            {
                LabelTitle = LocalizedStrings.MaxPcieLaneWidthLabel,
                UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionMaxPcieLaneWidthCommand"),
                Weight = MaxPcieLaneWidthWeight,
                SupportsMultipleSelection = false,
                SupportsEmptySelection = false,
                UIType = "textBox"
            };

            // CurrentPcieLaneWidth gets weight 0.47, so it comes before the maximum lane width in
            // weight order.
            CurrentPcieLaneWidth = new ShellSelectionRelayCommand(execute: null, canExecute: UpdateCurrentPcieLaneWidth)
            {
                LabelTitle = LocalizedStrings.CurrentPcieLaneWidthLabel,
                UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionCurrentPcieLaneWidthCommand"),
                Weight = CurrentPcieLaneWidthWeight,
                SupportsMultipleSelection = false,
                SupportsEmptySelection = false,
                UIType = "textBox"
            };

            // MaxPcieLinkSpeed has the highest weight of the set, 0.50.
            MaxPcieLinkSpeed = new ShellSelectionRelayCommand(execute: null, canExecute: UpdateMaxPcieLinkSpeed)
            {
                LabelTitle = LocalizedStrings.MaxPcieLinkSpeedLabel,
                UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionMaxPcieLinkSpeedCommand"),
                Weight = MaxPcieLinkSpeedWeight,
                SupportsMultipleSelection = false,
                SupportsEmptySelection = false,
                UIType = "textBox"
            };

            // Last command built. Once it is assigned, all eight public fields are set.
            CurrentPcieLinkSpeed = new ShellSelectionRelayCommand(execute: null, canExecute: UpdateCurrentPcieLinkSpeed)
            {
                LabelTitle = LocalizedStrings.CurrentPcieLinkSpeedLabel,
                UniqueId = ContextHelpHelper.CreateCommandHelpId("NI.Vision.Design", "VisionCurrentPcieLinkSpeedCommand"),
                Weight = CurrentPcieLinkSpeedWeight,
                SupportsMultipleSelection = false,
                SupportsEmptySelection = false,
                UIType = "textBox"
            };
        }
    }
}
