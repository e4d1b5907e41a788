/*
 * Adds a right-rail "Recover Ports" command to the configuration pane's advanced group and
 * launches an external cleanup tool when it runs. The tool's path is read from the registry once,
 * when the type is initialized. The command is offered only when that path is non-empty. Running
 * it needs a selected system model item. It starts the tool elevated, blocks until the tool exits,
 * and reports the exit code in a message box. A Win32Exception from the launch is logged instead
 * of shown.
 */
using Microsoft.Win32;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Layouts;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Serial.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDesigner;
using NationalInstruments.SystemDesigner.Editing;
using NationalInstruments.SystemDiagram.Design;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

namespace NationalInstruments.Serial.SystemDiagram.Design
{
    internal sealed class SerialCommandContentService : CommandContentService
    {
        /// <summary>
        /// Pairs OnLaunchRecoverPorts, which runs the tool, with UpdateRecoverPortsToolCommand,
        /// which decides whether the command is available.
        /// </summary>
        public static readonly ICommandEx LaunchRecoverPortsToolCommand = new ShellSelectionRelayCommand(
            OnLaunchRecoverPorts,
            UpdateRecoverPortsToolCommand)
        {
            LabelTitle = LocalizedStrings.RecoverPorts,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("Serial.SD", "NI:Serial:RecoverPortsCommand"),
            Weight = 0.9,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(SerialCommandContentService), "SystemDiagram/Images/RightRail_SerialPortCleanup32x32.xml")
        };

        // In order to locate the Serial Port Cleanup tool, we have to reference the 32-bit registry location. WOW redirects from HKEY_LOCAL_MACHINE\SOFTWARE to HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node when using Registry.GetValue().
        private static readonly string InteractiveRecoverPortsToolPath = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\National Instruments\UIXML\LaunchableApps\{D96C601D-0674-46F6-B2E7-88812ED489EA}", "Path", null) as string;

        /// <summary>
        /// The using scope opens the configuration-pane section and closes it when disposed, so
        /// content must be added inside it.
        /// </summary>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (ConfigurationPaneExtensions.AddConfigurationPaneContent(context))
            //content should never be null in the following method calls.
            {
                AddSerialContent(context, content);
            }
        }

        /// <summary>
        /// The recover command is added inside the AdvancedCommands group with a wrap-panel layout;
        /// disposing the group scope ends the group.
        /// </summary>
        private void AddSerialContent(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (context.AddGroup(AdvancedCommands.Group, WrapPanelLayoutFactory.ForConfigurationPane))
            {
                context.Add(LaunchRecoverPortsToolCommand);
            }
        }

        /// <summary>
        /// The path is cached at type initialization, so a tool installed afterwards is not seen
        /// until the process restarts.
        /// </summary>
        private static bool UpdateRecoverPortsToolCommand(ICommandParameter parameter, System.Collections.Generic.IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            return !string.IsNullOrEmpty(InteractiveRecoverPortsToolPath);
        }

        private static void OnLaunchRecoverPorts(ICommandParameter parameter, System.Collections.Generic.IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            //Do not open the dialog box if the parent is not selected (in the shell or on diagram)
            var originalSystemModelContent = SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection).FirstOrDefault();

            // With nothing selected, the method returns without launching anything or showing a
            // message.
            if (originalSystemModelContent == null)
            {
                return;
            }

            try
            {
                string commandArguments = "true";
                // The "runas" verb asks Windows for elevation, and it only takes effect because
                // UseShellExecute is true.
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    UseShellExecute = true,
                    FileName = InteractiveRecoverPortsToolPath,
                    Arguments = commandArguments,
                    Verb = "runas"
                };

                int exitCode;
                // WaitForExit blocks the calling thread until the tool closes. ExitCode is read
                // inside the using block because it cannot be read once the Process is disposed.
                using (Process cleanupToolProcess = Process.Start(startInfo))
                {
                    cleanupToolProcess.WaitForExit();

                    exitCode = cleanupToolProcess.ExitCode;
                }
                if (exitCode == 0 || exitCode == 2)
                {
                    ShowNIMessageBox(LocalizedStrings.RecoverCOMFail, NIMessageBoxImage.Error);
                }
                else
                {
                    ShowNIMessageBox(LocalizedStrings.RecoverCOMSuccess, NIMessageBoxImage.Information);
                }
            }
            catch (Win32Exception e)
            {
                // Process.Start throws Win32Exception when the file cannot be started. Here it is
                // only logged with no message box, and other exception types propagate.
                Log.ReportErrorInternal(0, LocalizationHelpers.NotLocalized("A Win32Exception was caught trying to launch Recover Ports:\n") + e.Message);
            }
        }

        /// <summary>
        /// Builds an OK-only box with the shared dialog caption and the given icon, then shows it.
        /// </summary>
        private static void ShowNIMessageBox(string MessageText, NIMessageBoxImage icon)
        {
            NIMessageBox msgBox = new NIMessageBox
            {
                MessageBoxText = MessageText,
                Caption = LocalizedStrings.DialogBoxCaption,
                Button = NIMessageBoxButton.OK,
                Icon = icon
            };

            msgBox.Show();
        }
    }
}
