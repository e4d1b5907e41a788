/*
 * Provides commands that launch three GPIB applications, chosen by GpibApplicationToLaunch values,
 * for the selected item, plus a group command. Each launch handler passes the first selected
 * IProvideSystemDocumentContent to GpibCommandHelpers.LaunchGpibApplication. Availability is
 * decided by IsGpibHardwareInLocalSystem, which requires matching discovery content with an
 * installed driver, not flagged as non-genuine, on localhost. Ibic and Analyzer also require the
 * utilities check cached in a static field, while Enet1000Config does not.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Gpib.Resources;
using NationalInstruments.Gpib.SystemModel;
using NationalInstruments.Linking;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using System.Runtime.Versioning;

namespace NationalInstruments.Gpib.Design
{
    public static class GpibUtilityCommands
    {
        /// <summary>
        /// Computed once, when the class is initialized; static initializers run in textual order,
        /// so this runs before the command fields below. Installing or removing the utilities later
        /// in the same process is not seen.
        /// </summary>
        private static readonly bool _ni488UtilitiesInstalled = GpibCommandHelpers.AreBrasarex2UtilitiesInstalled();

        public static readonly ICommandEx Group = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.GpibUtilitiesGroup,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(typeof(GpibUtilityCommands).Name, "Group"),
            Weight = 2.5
        };

        /// <summary>
        /// Enabled through CanLaunchGpibApplication, so it needs both the utilities and local
        /// hardware. Multiple selection is turned off.
        /// </summary>
        public static readonly ICommandEx Ibic = new ShellSelectionRelayCommand(LaunchIbic, CanLaunchGpibApplication)
        {
            LabelTitle = LocalizedStrings.GpibUtility_Ibic,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(typeof(GpibUtilityCommands).Name, "Ibic"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(GpibUtilityCommands), "resources/interactivecontrol_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadImage(typeof(GpibUtilityCommands), "resources/interactivecontrol_32x32.png"),
            UIType = "button",
            SupportsMultipleSelection = false,
            Weight = 0.4
        };

        public static readonly ICommandEx Analyzer = new ShellSelectionRelayCommand(LaunchAnalyzer, CanLaunchGpibApplication)
        {
            LabelTitle = LocalizedStrings.GpibUtility_Analyzer,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(typeof(GpibUtilityCommands).Name, "Analyzer"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(GpibUtilityCommands), "resources/gpibanalyzer16x16.png"),
            LargeImageSource = ResourceHelpers.LoadImage(typeof(GpibUtilityCommands), "resources/gpibanalyzer32x32.png"),
            UIType = "button",
            SupportsMultipleSelection = false,
            Weight = 0.3
        };

        /// <summary>
        /// Uses the hardware check alone as its can-execute, so it stays available even when
        /// _ni488UtilitiesInstalled is false.
        /// </summary>
        public static readonly ICommandEx Enet1000Config = new ShellSelectionRelayCommand(LaunchEnet1000Config, IsGpibHardwareInLocalSystem)
        {
            LabelTitle = LocalizedStrings.GpibUtility_EnetConfiguration,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(typeof(GpibUtilityCommands).Name, "Enet1000Config"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(GpibUtilityCommands), "resources/deviceconfiguration1000_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadImage(typeof(GpibUtilityCommands), "resources/deviceconfiguration1000_32x32.png"),
            UIType = "button",
            SupportsMultipleSelection = false,
            Weight = 0.2
        };

        private static void LaunchIbic(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Passes null when no selected item provides system document content; that case is
            // left to the helper.
            GpibCommandHelpers.LaunchGpibApplication(GpibApplicationToLaunch.InteractiveControl, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault());
        }

        private static void LaunchAnalyzer(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            GpibCommandHelpers.LaunchGpibApplication(GpibApplicationToLaunch.GpibAnalyzer, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault());
        }

        private static void LaunchEnet1000Config(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            GpibCommandHelpers.LaunchGpibApplication(GpibApplicationToLaunch.Enet1000WebConfig, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault());
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so when the utilities are missing the hardware lookup is
        /// skipped entirely.
        /// </summary>
        private static bool CanLaunchGpibApplication(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return _ni488UtilitiesInstalled && IsGpibHardwareInLocalSystem(parameter, selection, host, site);
        }

        /// <summary>
        /// The parameter list matches the can-execute delegate so the method can serve directly as
        /// Enet1000Config's check. Only selection is read.
        /// </summary>
        private static bool IsGpibHardwareInLocalSystem(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Uses the first selected system model content, which is null when nothing suitable is
            // selected.
            ISystemModelContent discoveryContent = GpibCommandHelpers.FindMatchingSettableGpibDiscoveryContent(
                selection.GetSelectedSystemModelContents().FirstOrDefault());

            // The null test comes first so the later calls never receive null. Each further
            // condition can veto on its own. For example, hardware flagged with
            // GpibHardwareNotGenuine disables all three launch commands even when its driver is
            // installed.
            return (discoveryContent != null
                && GpibCommandHelpers.IsDiscoveryContentDriverInstalled(discoveryContent)
                && !discoveryContent.CheckValueIsTrue(GpibSymbols.GpibHardwareNotGenuine)
                && DiscoveryUtilities.IsContentInSystem(discoveryContent, "localhost"));
        }
    }
}
