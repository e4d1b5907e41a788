using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Utilities for starting external applicatons manually or externally from another application.
    /// </summary>
    public static class ExternalApplicationUtilities
    {
        /// <summary>
        /// A canceled native call, such as a user dismissing an elevation prompt, is treated as a
        /// quiet cancel rather than an error.
        /// </summary>
        private const int CanceledNativeErrorCode = Interop.Win32ErrorCodes.ERROR_CANCELLED;
        
        /// <summary>
        /// Starts the process specified by the <paramref name="processStartInfo"/> and handles common error handling.
        /// Currently, this will handle canceling dialogs elegantly and warning the user a file doesn't exist when we "fail to start" but no error is given.
        /// </summary>
        /// <param name="processStartInfo">Describes the process for which to start a <see cref="Process"/>.</param>
        /// <returns>The <see cref="Process"/> which was started, or null if creation failed.</returns>
        public static Process? StartProcess(ProcessStartInfo processStartInfo)
        {
            // Only Win32Exception is caught. Any other exception from Start reaches the caller.
            try
            {
                Process process = new()
                {
                    StartInfo = processStartInfo,
                };
                if (!process.Start())
                {
                    ShowErrorDialog(processStartInfo);
                    return null;
                }
                return process;
            }
            catch (Win32Exception e)
            {
                // Every start failure other than cancellation shows the error dialog naming
                // FileName. Both failure paths return null, so callers must handle null.
                if (e.NativeErrorCode != CanceledNativeErrorCode)
                {
                    ShowErrorDialog(processStartInfo);
                }
                return null;
            }
        }

        private static void ShowErrorDialog(ProcessStartInfo processStartInfo)
        {
            var options = new MessageBoxShowOptions
            {
                Caption = LocalizedStrings.ErrorDialog_Caption,
                MessageBoxText = string.Format(CultureInfo.InvariantCulture, LocalizedStrings.ErrorDialog_MessageBoxText, (object)processStartInfo.FileName),
            };
            NIMessageBox.Show(options);
        }
    }
}
