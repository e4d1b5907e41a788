/*
 * Carries a failure from duplicating a package reference, with optional source and target file
 * paths, and turns it into a user-facing error dialog. The helper prefers the exception's own
 * message. When that is empty, it builds one from the inner exception type plus a line naming the
 * paths. When both routes yield nothing, no dialog is shown.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    [Serializable]
    internal class PackageReferenceDuplicateException : Exception
    {
        public PackageReferenceDuplicateException()
        {
        }

        public PackageReferenceDuplicateException(string message) : base(message)
        {
        }

        /// <summary>
        /// The empty message makes ShowErrorMessageAsync derive its text from the inner exception
        /// instead.
        /// </summary>
        public PackageReferenceDuplicateException(Exception innerException) : base(string.Empty, innerException)
        {
        }

        public PackageReferenceDuplicateException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected PackageReferenceDuplicateException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// With both paths set, the dialog uses the copy-failed text; with only this one, it uses
        /// the error-path text; otherwise no path line is added.
        /// </summary>
        public string SourceFilePath { get; set; }

        public string TargetFilePath { get; set; }
    }

    internal static class PackageReferenceDuplicateExceptionHelpers
    {
        public static async Task ShowErrorMessageAsync(PackageReferenceDuplicateException packageReferenceDuplicateException, ICompositionHost host)
        {
            string errorMessage = packageReferenceDuplicateException.Message;
            if (string.IsNullOrEmpty(errorMessage))
            {
                errorMessage = GetErrorMessageFromInnerException(packageReferenceDuplicateException);
            }

            if (!string.IsNullOrEmpty(errorMessage))
            {
                // The dialog is raised through the shared IScheduledActivityManager as a UI
                // activity, with the message captured by the lambda.
                await host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync("Show duplicate add-on failed dialog", new Action(() => { NIMessageBox.Show(errorMessage, LocalizedStrings.DuplicateAddon_ErrorDialog_Title); }));
            }
        }

        /// <summary>
        /// IO and security errors use the storage manager's user-visible message, and unauthorized
        /// access uses a localized line. Any other inner type, or none at all, leaves the builder
        /// empty, so the path line is skipped and an empty string is returned.
        /// </summary>
        private static string GetErrorMessageFromInnerException(PackageReferenceDuplicateException packageReferenceDuplicateException)
        {
            StringBuilder sb = new StringBuilder();
            var inner = packageReferenceDuplicateException.InnerException;

            if (inner is IOException || inner is SecurityException)
            {
                sb.AppendLine(new StorageManagerException(inner).GetUserVisibleMessage());
            }
            else if (inner is UnauthorizedAccessException)
            {
                sb.AppendLine(LocalizedStrings.DuplicateAddon_ErrorDialog_UnauthorizedAccessExceptionMessage);
            }

            // The path text is only appended after a cause line, never on its own.
            if (sb.Length != 0)
            {
                sb.Append(GetErrorPathFromException(packageReferenceDuplicateException));
            }

            return sb.ToString();
        }

        private static string GetErrorPathFromException(PackageReferenceDuplicateException packageReferenceDuplicateException)
        {
            string sourceFilePath = packageReferenceDuplicateException.SourceFilePath;
            string targetFilePath = packageReferenceDuplicateException.TargetFilePath;
            if (!string.IsNullOrEmpty(targetFilePath) && !string.IsNullOrEmpty(sourceFilePath))
            {
                return string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.DuplicateAddon_ErrorDialog_CopyFailed,
                    sourceFilePath,
                    targetFilePath);
            }

            if (!string.IsNullOrEmpty(sourceFilePath))
            {
                return string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.DuplicateAddon_ErrorDialog_ErrorPath,
                    sourceFilePath);
            }
            
            return string.Empty;
        }
    }
}
