using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Provides common helper methods for data import export features.
    /// </summary>
    public static class DataImportExportHelpers
    {
        /// <summary>
        /// A header or file yielding more than this many channels triggers the slow-import warning;
        /// exactly this many does not.
        /// </summary>
        private const int TooManyChannelsNotificationCutoff = 10000;
        
        /// <summary>
        /// Preference key under which the last chosen folder is remembered between dialogs, shared
        /// by import and export.
        /// </summary>
        private static readonly string DataImportExportDefaultDirectory = "DataImportExportDefaultDirectory".NotLocalized();

        /// <summary>
        /// Determine exporters that can export the given <paramref name="dataElement"/>.
        /// </summary>
        /// <returns><see cref="IExportData"/> capable of exporting the <paramref name="dataElement"/>.</returns>
        #pragma warning disable CS0618
        public static IEnumerable<IExportData> FindDataExporters(ICompositionHost host, IDataElementInfo dataElement)
        {
            return host.GetSharedExportedValues<IExportData>()
                       .Where(exporter => exporter.CanExport(dataElement));
        }

        /// <summary>
        /// Prompt for a file path to write a file
        /// </summary>
        /// <param name="title">The title of the file dialog</param>
        /// <param name="filter">The filter to use for the types of files in file dialog. Default is All files (*.*)</param>
        /// <param name="initialFileName">The default file name in the file dialog</param>
        /// <param name="host">Composition host where we can retrieve the active project</param>
        /// <param name="isForImport">Whether or not this method is used for import or export</param>
        /// <returns></returns>
        public static string PromptForFilePath
            (
            string title,
            string filter,
            string initialFileName,
            ICompositionHost host,
            bool isForImport)
        {
            var activeProject = host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
            var path = string.Empty;
            
            // Retrieve the default directory path from preference.        
            var preferenceDefaultDirectory = PreferencesHelper.GetPreference(typeof(DataImportExportHelpers), DataImportExportDefaultDirectory, string.Empty);

            #pragma warning disable CS0618 // Type or member is obsolete
            // A new, unsaved project has no storage path, so the dialog falls back to the user's
            // Personal folder instead.
            var directoryPathToStartDialog = activeProject.IsNewAndUnsaved ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) :
            #pragma warning restore CS0618 // Type or member is obsolete
                                                                             LongPath.GetDirectoryName(((EnvoyManager)activeProject).StoragePath);
            
            // A remembered folder wins only if it is non-empty and still exists; a deleted or
            // moved folder falls back to the project location.
            var promptOptions = new PromptForStorageNameOptions(null)
            {
                Title = title,
                Pattern = filter,
                OpenStream = PromptForStorageNameOptions.OpenStreamOption.Write,
                MultiSelect = false,
                PromptForOpen = isForImport,
                AllowImport = false,
                ForProject = false,
                InitialDirectory = !string.IsNullOrEmpty(preferenceDefaultDirectory) && LongPathDirectory.Exists(preferenceDefaultDirectory) ? preferenceDefaultDirectory :
                                                                                                                                              directoryPathToStartDialog,
                InitialFileName = initialFileName
            };
            
            // Path is captured inside the callback and returned afterwards, so this relies on the
            // callback having run before PromptForStorageName returns; otherwise the empty string
            // is returned.
            activeProject.StorageManager.BackingStorageManagerOrSelf.BackingStorageManagerOrSelf.PromptForStorageName(promptOptions,
                                                                                                                    PlatformDispatcher.EmptyDispatcher,
                                                                                                                    (fileInfo, errorInfo) =>
            {
                // A cancelled dialog or an error leaves path empty and does not update the
                // remembered folder or usage counts.
                if (errorInfo == null && fileInfo != null)
                {
                    // retrieves the first selected file
                    var firstSelectedFileStreamInfo = fileInfo.FirstOrDefault();
            
                    // Only one file can be chosen, since MultiSelect is off, so the first entry is
                    // the selection.
                    if (firstSelectedFileStreamInfo != null)
                    {
                        // returns the file path
                        path = firstSelectedFileStreamInfo.StorageName;
                        
                        // set the default directory path in the preference.
                        PreferencesHelper.SetPreference(typeof(DataImportExportHelpers), DataImportExportDefaultDirectory, LongPath.GetDirectoryName(path));

                        // Record UsageCount data for file export by extension
                        if (string.Equals(firstSelectedFileStreamInfo.FileExtension, CsvConstants.DefaultFileExtension, StringComparison.OrdinalIgnoreCase))
                            CoreEventSource.Log.RecordUsageCount(isForImport ? "ImportedFileExtensionCsv" : "ExportedFileExtensionCsv");
                        else if (string.Equals(firstSelectedFileStreamInfo.FileExtension, ".tdms", StringComparison.OrdinalIgnoreCase))
                            CoreEventSource.Log.RecordUsageCount(isForImport ? "ImportedFileExtensionTdms" : "ExportedFileExtensionTdms");
                        else if (string.Equals(firstSelectedFileStreamInfo.FileExtension, ".xls", StringComparison.OrdinalIgnoreCase) ||
                                 string.Equals(firstSelectedFileStreamInfo.FileExtension, ".xlsx", StringComparison.OrdinalIgnoreCase))
                            CoreEventSource.Log.RecordUsageCount(isForImport ? "ImportedFileExtensionExcel" : "ExportedFileExtensionExcel");
                        else
                            CoreEventSource.Log.RecordUsageCount(isForImport ? "ImportedFileExtensionOther" : "ExportedFileExtensionOther");
                    }
                }
            });
            
            // Empty means nothing was chosen; callers such as CopyTDMSFile treat an empty path as
            // a no-op.
            return path;
        }
        /// <summary>
        /// Copy TDMS file to the designated path
        /// </summary>
        /// <param name="sourcePath">source TDMS file path.</param>
        /// <param name="outputPath">output file path.</param>
        public static void CopyTDMSFile(string sourcePath, string outputPath)
        {
            // An empty output path, as from a cancelled dialog, skips the copy silently.
            if (!string.IsNullOrEmpty(outputPath))
            {
                // An existing file at the output path is overwritten.
                LongPathFile.Copy(sourcePath, outputPath, true);
            }
        }

        /// <summary>
        /// If there are too many channels, the user is warned that the import might take a while and can cancel it.
        /// </summary>
        /// <param name="path"> file path </param>
        /// <returns> True if the import should be cancelled </returns>
        #pragma warning disable CS0618
        internal static bool CheckCsvFileRowSizeAndPromptCancelIfNecessary(ICompositionHost host, string path)
        {
            try
            {
                // Find out how many channels the import will try to import - using the header row of the csv file
                var lines = LongPathFile.ReadLines(path);

                // ReadLines is lazy, so only the header is read here; an empty file returns false
                // and the import goes ahead.
                var firstLine = lines.FirstOrDefault();

                if (firstLine == null)
                {
                    return false;
                }

                int channelColumnCount;

                // With a Timestamp header, columns come in pairs, so 5 commas give (5 + 1) / 2 = 3
                // channels.
                if (firstLine.Contains(DataManagementStrings.Timestamp))
                {
                    // If there is a Timestamp in the first line, the channel count is half the # of commas + 1
                    channelColumnCount = (firstLine.Count(c => c == ',') + 1) / 2;
                }
                else
                {
                    // Without a Timestamp header, each line counts as a channel, so the whole file
                    // is enumerated a second time.
                    channelColumnCount = lines.Count();
                }

                if (channelColumnCount > TooManyChannelsNotificationCutoff)
                {
                    // PM: give user a way to cancel if there are many channels
                    var warningMessageWindow = new NIMessageBoxWindow(
                        null,
                        DataCaptureStrings.CSVImport_WarningMessage,
                        DataCaptureStrings.CSVImport_WarningMessageTitle,
                        NIMessageBoxButton.OKCancel,
                        null,
                        null,
                        null,
                        DataCaptureStrings.CSVImport_WarningMessageOkText,
                        NIMessageBoxImage.Warning);
                    warningMessageWindow.ShowModal();

                    // Only an explicit Cancel stops the import; OK or closing the window another
                    // way lets it continue.
                    return warningMessageWindow.Result == NIMessageBoxResult.Cancel;
                }
            }
            catch (IOException)
            {
                // We should catch any IO errors in csv file read and notify the user.  (Ex: If someone is editing a file that we are accessing, there is a sharing violation
                ScheduledActivity reportErrorActivity = new BasicActivity(
                    ActivityResourceAffinities.User,
                    AsyncTaskPriority.Normal,
                    "Reporting file in use by another program",
                    () => true,
                    () => NIMessageBox.Show(
                        LocalizedStrings.CSV_ImportError,
                        LocalizedStrings.ImportErrorTitle,
                        NIMessageBoxButton.OK,
                        MessageBoxImage.Error));
                // The error box is shown through a queued user activity instead of directly from
                // inside the catch block.
                host.GetSharedExportedValue<IScheduledActivityManager>().Enqueue(reportErrorActivity);
                // A read failure is reported as cancel, so the import does not go on with a file
                // it could not read.
                return true;
            }

            return false;
        }
    }
}
