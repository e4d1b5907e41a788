/*
 * Turns a PackageReferenceDuplicateException into a user-facing message and shows it in a message
 * box as a UI activity. ShowErrorMessageAsync uses the exception's own message first. When that is
 * empty, it calls GetErrorMessageFromInnerException, which describes a recognised inner exception
 * and then adds file paths through GetErrorPathFromException. If no text results, no dialog is
 * shown.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Helper methods for <see cref="PackageReferenceDuplicateException"/> class.
    /// </summary>
    internal static class PackageReferenceDuplicateExceptionHelpers
    {
        /// <summary>
        /// Displays the appropriate error message for the exception.
        /// </summary>
        /// <param name="packageReferenceDuplicateException">The error exception</param>
        /// <param name="host">The composition host</param>
        public static async Task ShowErrorMessageAsync(PackageReferenceDuplicateException packageReferenceDuplicateException, ICompositionHost host)
        {
            // Only the inner-exception constructor passes an explicit empty message. The
            // parameterless constructor gets the default Exception text, which is not empty, so it
            // never reaches the fallback.
            string errorMessage = packageReferenceDuplicateException.Message;
            if (string.IsNullOrEmpty(errorMessage))
            {
                errorMessage = GetErrorMessageFromInnerException(packageReferenceDuplicateException);
            }

            // An inner exception of any unrecognised type yields an empty string, so nothing is
            // displayed.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                // The box is shown through the scheduled activity manager under the given activity
                // name rather than being called directly.
                await host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync(
                    "Show duplicate add-on failed dialog",
                    () =>
                    {
                        NIMessageBox.Show(errorMessage, LocalizedStrings.DuplicateAddon_ErrorDialog_Title);
                    });
            }
        }

        /// <summary>
        /// Gets the error message from the exception inner exception.
        /// </summary>
        /// <param name="packageReferenceDuplicateException">The base exception</param>
        /// <returns> the error message</returns>
        private static string GetErrorMessageFromInnerException(PackageReferenceDuplicateException packageReferenceDuplicateException)
        {
            var message = new StringBuilder();
            var innerException = packageReferenceDuplicateException.InnerException;

            // IO and security failures take their wording from StorageManagerException's
            // user-visible message.
            if ((innerException is IOException) || (innerException is SecurityException))
            {
                message.AppendLine(new StorageManagerException(innerException).GetUserVisibleMessage());
            }

            // UnauthorizedAccessException derives from neither IOException nor SecurityException,
            // so at most one of these two blocks adds a line.
            if (innerException is UnauthorizedAccessException)
            {
                message.AppendLine(LocalizedStrings.DuplicateAddon_ErrorDialog_UnauthorizedAccessExceptionMessage);
            }

            // Paths are appended only after a recognised cause, so paths alone never become a
            // message.
            if (message.Length != 0)
            {
                message.Append(GetErrorPathFromException(packageReferenceDuplicateException));
            }

            return message.ToString();
        }

        /// <summary>
        /// Gets the file paths from the exception.
        /// </summary>
        /// <param name="packageReferenceDuplicateException">The base exception</param>
        /// <returns> the file paths</returns>
        private static string GetErrorPathFromException(PackageReferenceDuplicateException packageReferenceDuplicateException)
        {
            var sourceFilePath = packageReferenceDuplicateException.SourceFilePath;
            var targetFilePath = packageReferenceDuplicateException.TargetFilePath;

            // With both paths set, the copy-failed text is used with the source first and the
            // target second. With only a source, the error-path text is used. A target alone, or
            // neither path, adds nothing.
            if (!string.IsNullOrEmpty(targetFilePath) && !string.IsNullOrEmpty(sourceFilePath))
            {
                return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DuplicateAddon_ErrorDialog_CopyFailed, sourceFilePath, targetFilePath);
            }
            else if (!string.IsNullOrEmpty(sourceFilePath))
            {
                return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DuplicateAddon_ErrorDialog_ErrorPath, sourceFilePath);
            }

            return string.Empty;
        }
    }
}
