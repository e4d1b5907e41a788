/*
 * Extends PackageReferenceDuplicateException so it can show its error in a message box. It uses
 * the exception's own Message, and if that is empty it builds text from the inner exception's type
 * together with the source and target paths. If no text results, nothing is shown. The dialog runs
 * through the host's IScheduledActivityManager so that it appears on the UI thread, and the
 * awaited task finishes once that activity completes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    internal static class PackageReferenceDuplicateExceptionHelpers
    {
        public static async Task ShowErrorMessageAsync(this PackageReferenceDuplicateException packageReferenceDuplicateException, ICompositionHost host)
        {
            string errorMessage = packageReferenceDuplicateException.Message;

            // try to get a nicer error message from inner exception
            if (string.IsNullOrEmpty(errorMessage))
            {
                errorMessage = GetErrorMessageFromInnerException(packageReferenceDuplicateException);
            }

            if (!string.IsNullOrEmpty(errorMessage))
            {
                // The first argument only names the activity; the lambda captures errorMessage
                // after it has been resolved.
                await host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync("Show duplicate add-on failed dialog", () =>
                {
                    NIMessageBox.Show(errorMessage, LocalizedStrings.DuplicateAddon_ErrorDialog_Title);
                });
            }
        }

        private static string GetErrorMessageFromInnerException(PackageReferenceDuplicateException packageReferenceDuplicateException)
        {
            var errorMessageSB = new StringBuilder();
            var innerException = packageReferenceDuplicateException.InnerException;
            // IO and security failures get their user-facing text from StorageManagerException,
            // and unauthorized access gets a fixed string; any other inner type, or no inner
            // exception, leaves the builder empty.
            if (innerException is IOException || innerException is SecurityException)
            {
                errorMessageSB.AppendLine(new StorageManagerException(innerException).GetUserVisibleMessage());
            }
            else if (innerException is UnauthorizedAccessException)
            {
                errorMessageSB.AppendLine(LocalizedStrings.DuplicateAddon_ErrorDialog_UnauthorizedAccessExceptionMessage);
            }
            // The path is appended only after a reason line, so a path never becomes the whole
            // message and an empty result still suppresses the dialog.
            if (errorMessageSB.Length > 0)
            {
                errorMessageSB.Append(GetErrorPathFromException(packageReferenceDuplicateException));
            }

            return errorMessageSB.ToString();
        }

        private static string GetErrorPathFromException(PackageReferenceDuplicateException packageReferenceDuplicateException)
        {
            var sourcePath = packageReferenceDuplicateException.SourceFilePath;
            var targetPath = packageReferenceDuplicateException.TargetFilePath;

            // With both paths set, the copy-failed text names both; with only the source set, just
            // that path is shown; with only the target set, or neither, nothing is added.
            if (!string.IsNullOrEmpty(targetPath) && !string.IsNullOrEmpty(sourcePath))
            {
                return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DuplicateAddon_ErrorDialog_CopyFailed, sourcePath, targetPath);
            }
            if (!string.IsNullOrEmpty(sourcePath))
            {
                return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DuplicateAddon_ErrorDialog_ErrorPath, sourcePath);
            }

            return string.Empty;
        }
    }
}
