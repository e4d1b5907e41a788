using NationalInstruments.Comparison;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Restricted.Comparison.CompareEngine.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// Utility class to handle Compare related errors.
    /// </summary>
    internal static class CompareErrorHandlingUtility
    {
        /// <summary>
        /// Display Compare Error Dialog
        /// </summary>
        /// <param name="messageBoxText">A string that specifies the text to display.</param>
        /// <param name="caption">A string that specifies the title bar caption to display.</param>
        /// <param name="button">A NationalInstruments.Core.NIMessageBoxButton that specifies which button or buttons to display.</param>
        /// <param name="host">The composition host of the shell.</param>
        /// <param name="arguments">Current command line arguments.</param>
        /// <param name="notifyBackgroundProcess">Whether to notify the background process to close or not.</param>
        /// <param name="exception">The exception that caused the error dialog.</param>
        /// <returns>A System.Windows.MessageBoxResult value that specifies which message box button is clicked by the user.</returns>
        internal static MessageBoxResult ShowCompareErrorMessage(string messageBoxText,
                                                                string caption,
                                                                NIMessageBoxButton button,
                                                                ICompositionHost host,
                                                                CommandLineArguments arguments = null,
                                                                bool notifyBackgroundProcess = false,
                                                                Exception exception = null)
        {
            if (exception != null)
            {
                System.Diagnostics.Trace.WriteLine(LocalizationHelpers.NotLocalized("*********** Compare Inner Exception ***********"));
                System.Diagnostics.Trace.WriteLine(exception.ToString());
            }

            MessageBoxResult result;
            // With the silent-message argument no dialog appears: the text goes to the console and
            // OK is returned, so callers continue as if OK had been pressed.
            if (arguments != null && arguments.ContainsArgument(CommandParameters.SilentMessage))
            {
                Console.WriteLine(System.String.Format(CultureInfo.InvariantCulture, LocalizedStrings.Report_ErrorAccoured, messageBoxText));
                result = MessageBoxResult.OK;
            }
            else
            {
                // The NIMessageBox result is cast to the WPF MessageBoxResult that callers compare
                // against.
                result = (MessageBoxResult)NIMessageBox.Show(messageBoxText, caption, button);
            }

            // The background process is notified after the message, whether it was shown as a
            // dialog or printed.
            if (notifyBackgroundProcess)
            {
                CompareDocument.NotifyBackgroundProcessToClose(arguments, host);
            }
            return result;
        }

        /// <summary>
        /// Handles errors while loading a compared file
        /// </summary>
        /// <param name="filePath">The path of the file that failed to open</param>
        /// <param name="fileToRemove">The instance of the file that failed to open</param>
        /// <param name="documentManager">Instance of CompareDocumentManager obtained from the CompareFeatureset</param>
        /// <param name="host">Instance of the ICompositionHost obtained from the CompareFeatureset</param>
        /// <param name="arguments">Current command line arguments</param>
        /// <param name="notifyBackgroundProcess">Whether to notify the background process to close or not.</param>
        /// <param name="exception">The exception that caused the error handling. Can be null</param>
        internal static void HandleOpenFileError(string filePath, ICompareFile fileToRemove, IDocumentManager documentManager, ICompositionHost host, CommandLineArguments arguments, bool notifyBackgroundProcess, Exception exception)
        {
            // The failed path goes into the message in the current culture, because the user reads
            // it.
            var message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ErrorMessage_OpenFileError, filePath);
            CompareErrorHandlingUtility.ShowCompareErrorMessage(message, LocalizedStrings.ErrorDialogTitle_CompareFail, NIMessageBoxButton.OK, host, arguments, notifyBackgroundProcess, exception);

            // Remove from project
            if (fileToRemove != null && documentManager != null)
            {
                // Compare documents showing this file are cleared first, so no open side still
                // refers to the file when it leaves the project.
                CompareErrorHandlingUtility.CloseAllBindingSubDocuments(fileToRemove, documentManager);
                fileToRemove.RemoveFileFromProject(documentManager);
            }
        }

        /// <summary>
        /// Removes the envoy and every linked envoy that is not already detached or detaching.
        /// </summary>
        internal static void RemoveEnvoyFromProject(Envoy fileToRemove, IDocumentManager documentManager)
        {
            // First remove all attached envoys from the project...
            fileToRemove.Project.GetLinkedEnvoys(fileToRemove)
                .Where(envoy => !envoy.IsDetachedOrDetaching())
                .SafeForEach(documentManager.RemoveFromProject);
            // The envoy itself is removed last, after its linked envoys.
            documentManager.RemoveFromProject(fileToRemove);
        }
        
        /// <summary>
        /// Closes open compare documents, containing open sub documents of the given file. 
        /// Marks the sub editors unavailable.
        /// </summary>
        /// <param name="fileToRemove">The file, whose open sub documents are to be closed</param>
        /// <param name="documentManager">Instance of CompareDocumentManager</param>
        private static void CloseAllBindingSubDocuments(ICompareFile fileToRemove, IDocumentManager documentManager)
        {
            // Works on a copy of OpenDocuments so the loop still runs correctly if that collection
            // changes while sub documents are closed.
            foreach (var document in documentManager.OpenDocuments.ToList())
            {
                var compareDocument = document as CompareDocument;
                // Skips documents that are not compare documents and compare documents that have
                // no definition yet.
                if (compareDocument?.Definition == null)
                {
                    continue;
                }

                bool sourceDocumentFailedRefresh = false, targetDocumentFailedRefresh = false;
                // The file may be both source and target, in which case both sides are cleared;
                // comparing with "== true" also skips a null side.
                if (compareDocument.Definition.SourceFile?.Equals(fileToRemove) == true)
                {
                    compareDocument.CloseSubDocument(CompareSide.Source);
                    compareDocument.SourceDocument = null;
                    compareDocument.MarkSubEditorsDirty(CompareSide.Source);
                    // The flags record which sides were cleared, so that the callback reloads only
                    // those sides.
                    sourceDocumentFailedRefresh = true;
                }

                if (compareDocument.Definition.TargetFile?.Equals(fileToRemove) == true)
                {
                    compareDocument.CloseSubDocument(CompareSide.Target);
                    compareDocument.TargetDocument = null;
                    compareDocument.MarkSubEditorsDirty(CompareSide.Target);
                    targetDocumentFailedRefresh = true;
                }

                if (sourceDocumentFailedRefresh || targetDocumentFailedRefresh)
                {
                    // Each cleared side is reloaded with a null document and the callback's
                    // exception, so it shows as unavailable instead of keeping stale content.
                    compareDocument.UpdateCompareDocument(fileToRemove, (sender, args) =>
                    {
                        if (sourceDocumentFailedRefresh)
                        {
                            compareDocument.ReloadSubDocumentEditorsAndUpdateUI(null, CompareSide.Source, args.Exception);
                        }
                        if (targetDocumentFailedRefresh)
                        {
                            compareDocument.ReloadSubDocumentEditorsAndUpdateUI(null, CompareSide.Target, args.Exception);
                        }
                    });
                }
            }
        }
        
        /// <summary>
        /// This is called if there was a failure while refreshing a file in the compare.
        /// </summary>
        /// <param name="file">The file that failed to refresh</param>
        /// <param name="documentManager">The document manager that should be used for removing the file if needed</param>
        /// <param name="host">The host of the shell</param>
        /// <param name="argument">The command line arguments passed to the compare</param>
        /// <param name="notifyBackgroundProcess">Whether to notify the background process to close or not.</param>
        /// <param name="exception">The exception thrown while refreshing the file. If it is <code>null</code>, a general error message is shown.</param>
        internal static void HandleRefreshError(ICompareFile file, IDocumentManager documentManager, ICompositionHost host, CommandLineArguments argument, bool notifyBackgroundProcess, Exception exception)
        {
            // Unlike HandleOpenFileError, a null file or document manager is refused here instead
            // of just skipping removal.
            Verifier.VerifyArgumentIsNotNull(file, nameof(file));
            Verifier.VerifyArgumentIsNotNull(documentManager, nameof(documentManager));

            // The message names the file by its storage path.
            var message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ErrorMessage_RefreshFileError, file.StoragePath);
            CompareErrorHandlingUtility.ShowCompareErrorMessage(message, LocalizedStrings.ErrorDialogTitle_CompareFail, NIMessageBoxButton.OK, host, argument, notifyBackgroundProcess, exception);

            // Remove from project
            CompareErrorHandlingUtility.CloseAllBindingSubDocuments(file, documentManager);
            // Removal here is unconditional and happens after dependent compare documents are
            // closed.
            file.RemoveFileFromProject(documentManager);
        }

        /// <summary>
        /// Shows the exception message, removes each compared file that no open compare document
        /// still contains, clears both files from the definition, then opens an empty compare on
        /// the UI.
        /// </summary>
        internal static async Task HandleOpenInCompareErrorAsync(Exception exception, CompareDefinition compareDefinition, IDocumentManager documentManager, ICompositionHost host, CommandLineArguments arguments, bool notifyBackgroundProcess)
        {
            // The exception is required because its Message becomes the dialog text.
            Verifier.VerifyArgumentIsNotNull(exception, nameof(exception));
            Verifier.VerifyArgumentIsNotNull(documentManager, nameof(documentManager));
            // Use the CompareContainer exception message and put it into the error dialog
            CompareErrorHandlingUtility.ShowCompareErrorMessage(exception.Message, LocalizedStrings.ErrorDialogTitle_CompareFail, NIMessageBoxButton.OK, host, arguments, notifyBackgroundProcess, exception);

            // Remove from project
            if (compareDefinition?.SourceFile != null)
            {
                // A file stays in the project while any open compare document contains it; the
                // definition drops it either way.
                if (!CompareDocument.GetAllContainingSubDocuments(documentManager, compareDefinition.SourceFile).Any())
                    compareDefinition.SourceFile.RemoveFileFromProject(documentManager);
                compareDefinition.SourceFile = null;
            }
            if (compareDefinition?.TargetFile != null)
            {
                // The target file follows the same rule as the source file.
                if (!CompareDocument.GetAllContainingSubDocuments(documentManager, compareDefinition.TargetFile).Any())
                    compareDefinition.TargetFile.RemoveFileFromProject(documentManager);
                compareDefinition.TargetFile = null;
            }

            // Show the default 'empty' compare
            await host.GetSharedExportedValue<ScheduledActivityManager>()
                .RunUIActivityIfNecessaryAsync("Start default compare activity", () =>
                {
                    // The activity may run after the host is disposed, so in that case no default
                    // compare is started.
                    if (!host.IsDisposed)
                    {
                        StartDefaultCompare(documentManager, host);
                    }
                });
        }
        
        /// <summary>
        /// Starts an empty compare through the compare feature set and does nothing if the
        /// application has no such feature set.
        /// </summary>
        internal static void StartDefaultCompare(IDocumentManager documentManager, ICompositionHost host)
        {
            var compareAppFeature = host.GetExportedValue<IApplicationFeatureSet>();
            var compareAppFeatureSet = compareAppFeature?.QueryService<CompareAppFeatureSet>().FirstOrDefault();
            if (compareAppFeatureSet == null)
            {
                return;
            }
            // Three null arguments open the compare with no files; the task is not awaited, so
            // this returns before the compare opens.
            AsyncHelpers.IgnoreAwait(compareAppFeatureSet.ComparisonDocumentManager.CompareTwoFilesAsync(null, null, null));
        }

        /// <summary>
        /// Handles exception that was raised while loading definition.
        /// </summary>
        /// <param name="file">File whose definition was being generated.</param>
        /// <param name="filePath">File path of the one of the compare files.</param>
        /// <param name="host">Instance of the ICompositionHost obtained from the CompareFeatureset.</param>
        /// <param name="documentManager">Instance of CompareDocumentManager obtained from the CompareFeatureset.</param>
        /// <param name="arguments">Current command line arguments</param>
        /// <param name="exception">Value of exception raised while loading definition for compared files.</param>
        internal static void HandleLoadFileException(ICompareFile file, string filePath, ICompositionHost host, IDocumentManager documentManager, CommandLineArguments arguments, Exception exception)
        {
            // Errors that are not CompareException go through the open-file path, which also
            // removes the file; the background process is never notified from here.
            if (!(exception is CompareException))
            {
                CompareErrorHandlingUtility.HandleOpenFileError(filePath, file, documentManager, host, arguments, false, exception);
                return;
            }

            // If the message contains internal error then we have already logged the exception
            // so no need to log it again.
            //  LogErrorMessage method checks for internal loading error and logs exceptions if needed.
            if (!exception.Message.Contains(LocalizationHelpers.NotLocalized("[Internal Error]")))
            {
                // Messages tagged as internal errors get neither a dialog nor a removal.
                CompareErrorHandlingUtility.ShowCompareErrorMessage(exception.Message, LocalizedStrings.ErrorDialogTitle_CompareFail, NIMessageBoxButton.OK, host, arguments, false, exception);

                // For type not same error, we want to remove the file from project, when refresh failed
                if (exception is FileTypeNotSameCompareException && file != null && !CompareDocument.GetAllContainingSubDocuments(documentManager, file).Any())
                {
                    // Only a type-mismatch error removes the file, and only when no open compare
                    // document contains it; other compare errors leave it in the project.
                    file.RemoveFileFromProject(documentManager);
                }
            }
        }
    }
}
