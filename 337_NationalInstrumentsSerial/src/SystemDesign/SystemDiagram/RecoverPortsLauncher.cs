/*
 * Launches an external utility through the UtilityLauncher base and blocks until it finishes. It
 * then reports the result in a message box chosen by the process exit code.
 */
using NationalInstruments.Core;
using NationalInstruments.Serial.SystemDesign.Resources;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    internal class RecoverPortsLauncher : UtilityLauncher
    {
        public RecoverPortsLauncher(UtilityLauncherParameters launcherParameters)
            : base(launcherParameters)
        {
        }

        /// <summary>
        /// Delegates the actual start to the base class, then waits for the process inside a using
        /// block, so the process is disposed before this method returns. It returns null in every
        /// case, and callers never receive the process object.
        /// </summary>
        protected override System.Diagnostics.Process StartProcess(Composition.ICompositionHost host, System.Diagnostics.ProcessStartInfo startInfo)
        {
            using (var process = base.StartProcess(host, startInfo))
            {
                // When the base returns no process, both the wait and the message box are skipped,
                // and the method silently returns null.
                if (process != null)
                {
                    // Blocks the calling thread until the utility exits. ExitCode can only be read
                    // after the process has exited, so this wait must come before the check below.
                    process.WaitForExit();

                    // Inform the user whether access to the COM devices was restored.
                    if (process.ExitCode == 0 || process.ExitCode == 2)
                    {
                        // Reached only when the exit code is 0 or 2; it shows the failure text
                        // with an error icon.
                        this.ShowNIMessageBox(LocalizedStrings.RecoverCOMFail, NIMessageBoxImage.Error);
                    }
                    else
                    {
                        // Any other exit code, for example 1 or -1, shows the success text with an
                        // information icon.
                        this.ShowNIMessageBox(LocalizedStrings.RecoverCOMSuccess, NIMessageBoxImage.Information);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds options with the shared dialog caption and a single OK button, so both outcome
        /// messages differ only in their text and icon.
        /// </summary>
        private void ShowNIMessageBox(string messageText, NIMessageBoxImage icon)
        {
            var dialogBoxOptions = new MessageBoxShowOptions
            {
                MessageBoxText = messageText,
                Caption = LocalizedStrings.DialogBoxCaption,
                Button = NIMessageBoxButton.OK,
                Icon = icon
            };
            NIMessageBox.Show(dialogBoxOptions);
        }
    }
}
