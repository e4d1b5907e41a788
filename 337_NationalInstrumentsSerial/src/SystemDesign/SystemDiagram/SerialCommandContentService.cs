/*
 * Builds one static command that starts an external recover-ports utility, found through a
 * registry key, and shows it in the configuration pane. The static constructor sets up a selection
 * relay command with its label, help id, weight, Windows keyword, large image, and the
 * UtilityLauncher.Execute handler. It then pairs that command with a RecoverPortsLauncher through
 * UtilityLauncher.SetLauncher, and the pairing's result becomes the public command. The command is
 * enabled only when a launcher can be found for the parameter and its executable exists for the
 * host.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

using Microsoft.Win32;

using NationalInstruments.Serial.SystemDesign.Resources;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Class containing the command recipe information for the serial command set.
    /// </summary>
    internal sealed class SerialCommandContentService : CommandContentService
    {
        /// <summary>
        /// Read with the 32-bit registry view set below, so on 64-bit Windows the lookup goes to
        /// the 32-bit view.
        /// </summary>
        private const string RecoverPortsKey = @"SOFTWARE\National Instruments\UIXML\LaunchableApps\{D96C601D-0674-46F6-B2E7-88812ED489EA}";
        private static readonly ICommandEx _launchRecoverPortsRelayCommand;

        /// <summary>
        /// Holds whatever SetLauncher returns for the relay command, and it is this instance that
        /// the configuration pane adds.
        /// </summary>
        public static readonly ICommandEx LaunchRecoverPortsToolCommand;

        static SerialCommandContentService()
        {
            var relayCommand = new ShellSelectionRelayCommand(UtilityLauncher.Execute, CanExecuteRecoverPortsTool)
            {
                LabelTitle = LocalizedStrings.RecoverPorts,
                UniqueId = ContextHelpHelper.CreateCommandHelpId("Serial.SD", "NI:Serial:RecoverPortsCommand"),
                Weight = .9,
                RequiredKeywords = EnumerableHelper.ToEnumerable(OSInformation.WindowsKeyword),
                LargeImageSource = ResourceHelpers.LoadImage(new Uri("pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/RightRail_SerialPortCleanup32x32.xml")),
            };

            _launchRecoverPortsRelayCommand = relayCommand;

            LaunchRecoverPortsToolCommand = UtilityLauncher.SetLauncher(_launchRecoverPortsRelayCommand, new RecoverPortsLauncher(new UtilityLauncherParameters
            {
                RegistryPath = RecoverPortsKey,
                RegistryView = RegistryView.Registry32,
            }));
        }

        /// <summary>
        /// A missing launcher yields false, so the command stays disabled until a launcher is found
        /// whose executable exists for the given host.
        /// </summary>
        private static bool CanExecuteRecoverPortsTool(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var launcher = UtilityLauncher.GetLauncher(parameter);
            return launcher != null && launcher.ExecutableExists(host);
        }

        /// <summary>
        /// Each using block scopes a section, so the command is placed in the advanced commands
        /// group inside the configuration pane content.
        /// </summary>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(AdvancedCommands.Group, WrapPanelLayoutFactory.ForConfigurationPane))
                {
                    context.Add(LaunchRecoverPortsToolCommand);
                }
            }
        }
    }
}
