/*
 * Defines the commands that launch two external Windows utilities for a selected switch device.
 * The health-center command comes from UtilityLauncherCommandBuilder, which is configured with a
 * registry key, a 32-bit registry view, an executable name and an argument selector that forwards
 * the device's hardware alias. The executive command is a shell relay command:
 * UtilityLauncher.SetLauncher attaches a SwitchExecutiveLauncher to it, and
 * CanLaunchSwitchExecutive decides whether it is enabled. Static initializers run in textual
 * order, so the relay command and the not-installed help ID must stay declared before the fields
 * that use them.
 */
using Microsoft.Win32;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using System.Collections.Generic;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Class to hold Switch <see cref="ICommandEx"/>s.
    /// </summary>
    public static class SwitchCommands
    {
        /// <summary>
        /// Registry locations and executable names the launchers use to find each utility's
        /// install. Both keys are read through the 32-bit registry view.
        /// </summary>
        internal const string SwitchHealthCenterKey = @"SOFTWARE\National Instruments\GaldaLor\NI Switch Health Center";
        internal const string SwitchExecutiveKey = @"SOFTWARE\National Instruments\Switch Executive\CurrentVersion";
        internal const string SwitchHealthCenterExecutable = @"NI_Switch_Health_Center.exe";
        internal const string SwitchExecutiveExecutable = @"SwitchExecutive.exe";

        private const string DomainId = "Switch";

        /// <summary>
        /// Built once, at type initialization. The registry path, view and executable name tell the
        /// launcher where to find the tool. The argument selector computes the command line per
        /// selected device.
        /// </summary>
        internal static readonly ICommandEx SwitchHealthCenter = new UtilityLauncherCommandBuilder()
            .WithUniqueId(DomainId, "GaldaLorHealthCenter")
            .WithNotInstalledHelpId(DomainId, "GaldaLorHealthCenterNotInstalled")
            .WithLargeImageSource(ResourceHelpers.LoadImage(new System.Uri("pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/HealthMonitoring_32x32.png")))
            .WithLabelTitle(LocalizedStrings.SwitchHealthCenter_ButtonLabel)
            .WithRequiredKeywords(OSInformation.WindowsKeyword)
            .WithWeight(0.30000000000000004)
            .WithRegistryPath(SwitchHealthCenterKey)
            .WithRegistryView(RegistryView.Registry32)
            .WithWindowsExecutableName(SwitchHealthCenterExecutable)
            .WithArgumentSelector(GetSwitchHealthCenterArguments)
            .ToCommand();

        /// <summary>
        /// Builds the command line from the device's discovery content. With a hardware alias of
        /// "PXI1Slot2" it returns "/resource:PXI1Slot2". If the content has no alias, it returns an
        /// empty string and the tool starts without a resource argument.
        /// </summary>
        private static string GetSwitchHealthCenterArguments(ISystemModelContent discoveryContent)
        {
            var arguments = string.Empty;
            if (discoveryContent.TryGetValue(NationalInstruments.SystemManagement.DiscoverySymbols.HardwareAlias, out string resource))
            {
                arguments = "/resource:" + resource;
            }
            return arguments;
        }

        /// <summary>
        /// Help ID shown in the info tip when the executive executable cannot be found.
        /// CanLaunchSwitchExecutive reads it on every evaluation.
        /// </summary>
        private static readonly
            string _switchExecutiveNotInstalledHelpId =
                ContextHelpHelper.CreateCommandHelpId(DomainId, "GaldaLorExecutiveNotInstalled");

        internal static readonly string
            IviConfigurationUniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "IviConfiguration");

        /// <summary>
        /// Execution goes to UtilityLauncher.Execute and enablement to CanLaunchSwitchExecutive.
        /// Multiple selection is disabled, so the command applies to one selected device at a time.
        /// </summary>
        private static readonly ICommandEx _switchExecutiveRelayCommand =
            new Controls.Shell.ShellSelectionRelayCommand(
                UtilityLauncher.Execute,
                CanLaunchSwitchExecutive)
            {
                UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "GaldaLorExecutive"),
                LabelTitle = LocalizedStrings.NI_Switch_Executive,
                RequiredKeywords = EnumerableHelper.ToEnumerable<BindingKeyword>(OSInformation.WindowsKeyword),
                UIType = "button",
                MultipleSelectionBehavior = Shell.MultipleSelectionSupport.Disabled,
                Weight = 0.7,
            };

        /// <summary>
        /// Wraps the relay command so that UtilityLauncher.GetLauncher can later recover this
        /// launcher from the command parameter.
        /// </summary>
        internal static readonly ICommandEx SwitchExecutive
            = UtilityLauncher.SetLauncher(_switchExecutiveRelayCommand,
                    new SwitchExecutiveLauncher(
                        new UtilityLauncherParameters()
                        {
                            RegistryPath = SwitchExecutiveKey,
                            RegistryView = RegistryView.Registry32,
                            WindowsExecutableName = SwitchExecutiveExecutable
                        }));

        /// <summary>
        /// Returns false when no launcher is attached to the parameter. It also returns false when
        /// the executable is missing, after setting the not-installed info tip. Otherwise it sets
        /// the normal tip and enables the command only once the last recorded launch task has
        /// completed.
        /// </summary>
        private static bool CanLaunchSwitchExecutive(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, Shell.DocumentEditSite site)
        {
            var launcher = UtilityLauncher.GetLauncher(parameter);
            if (launcher == null)
            {
                return false;
            }

            if (!launcher.ExecutableExists(host))
            {
                SwitchCommandHelpers.SetInfoTip(parameter, LocalizedStrings.NI_Switch_Executive, _switchExecutiveNotInstalledHelpId);
                return false;
            }

            SwitchCommandHelpers.SetInfoTip(parameter, LocalizedStrings.NI_Switch_Executive, SwitchExecutive.UniqueId);
            // SwitchExecutive is read here at call time, after static initialization has finished,
            // so it is not null.
            return NiMaxLauncherUtilities.LastLaunch.IsCompleted;
        }
    }
}
