/*
 * Opens Switch Executive by handing the launch to NI MAX instead of starting a process directly.
 * The base launcher receives GetSwitchExecutiveItemId as the way to compute an item id, which is a
 * GUID read from the native driver and wrapped in braces, or an empty string after an error dialog
 * if the driver DLL is missing. StartProcess forwards the start info's argument string to the NI
 * MAX launch without waiting for it.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using System;
using System.Diagnostics;
using System.Text;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    // Used for opening Switch Executive
    internal class SwitchExecutiveLauncher : UtilityLauncher
    {
        public SwitchExecutiveLauncher(UtilityLauncherParameters launcherParameters) :
            base(launcherParameters, GetSwitchExecutiveItemId)
        {
        }

        /// <summary>
        /// The launch is fire-and-forget, and null is returned in every case, so callers never get
        /// a process to track.
        /// </summary>
        protected override Process StartProcess(ICompositionHost host, ProcessStartInfo startInfo)
        {
            string switchExecutiveStartupArgument = startInfo.Arguments;
            // A null or empty argument string skips the launch entirely.
            if (!string.IsNullOrEmpty(switchExecutiveStartupArgument))
            {
                AsyncHelpers.IgnoreAwait(NiMaxLauncherUtilities.LaunchApplicationAsync(switchExecutiveStartupArgument));
            }

            return null;  // No process is returned, as the application is started through NI MAX.
        }

        private static string GetSwitchExecutiveItemId(ISystemModelContent discoveryContent)
        {
            try
            {
                // The native call writes the GUID text into this buffer, so its 256-character
                // capacity bounds what it can return.
                StringBuilder guid = new StringBuilder(256);
                NativeMethods.GetSwitchExecutiveGuidValue(guid);
                // Wraps the raw text in braces, so text X becomes {X}.
                return '{' + guid.ToString() + '}';
            }
            catch (DllNotFoundException)
            {
                // The driver DLL is missing, so show an error message about it.
                MessageBoxShowOptions showOptions = new MessageBoxShowOptions();
                showOptions.Caption = NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.SwitchExecutiveDllErrorCaption;
                showOptions.MessageBoxText = NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.SwitchExecutiveDllMessage;
                NIMessageBox.Show(showOptions);
                // After the dialog an empty id is returned, so the launch goes ahead with no
                // usable id.
                return string.Empty;
            }
        }
    }
}
