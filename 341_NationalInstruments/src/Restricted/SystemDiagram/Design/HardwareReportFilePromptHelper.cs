/*
 * Asks the user where to save a hardware report as a CSV file, opens a UTF-8 writer on the chosen
 * file, and remembers the folder for the next prompt. PromptForFilePath builds the dialog options
 * from DialogTitle, DefaultDirectory and DefaultFileName, then calls ShowPromptCore.
 * ShowPromptCore runs the storage manager prompt and shows storage errors in a message box. On
 * success it fills SelectedFilePath and the writer. The folder is then stored in preferences.
 * SelectedFileStream stays null until a prompt succeeds, and disposing the helper releases the
 * writer.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal sealed class HardwareReportFilePromptHelper : Disposable
    {
        /// <summary>
        /// Preference key read by DefaultDirectory and written by UpdateLastSaveDirectorySetting;
        /// because the class is sealed, GetType() and typeof(HardwareReportFilePromptHelper) name
        /// the same scope.
        /// </summary>
        private const string HardwareReportLastSaveDirectorySetting = "HardwareReportLastSaveDirectory";
        private readonly NationalInstruments.SourceModel.Envoys.Project _project;
        private readonly HardwareReportType _reportType;
        /// <summary>
        /// Owned by this helper: created only in ShowPromptCore and disposed in
        /// DisposeManagedResources.
        /// </summary>
        private StreamWriter _selectedFileStream;

        /// <summary>
        /// Stays empty when the prompt is cancelled or fails; only a successful ShowPromptCore sets
        /// it.
        /// </summary>
        public string SelectedFilePath { get; private set; } = string.Empty;

        public HardwareReportFilePromptHelper(NationalInstruments.SourceModel.Envoys.Project project, HardwareReportType reportType)
        {
            Verifier.VerifyArgumentIsNotNull(project, nameof(project));
            _project = project;
            _reportType = reportType;
        }

        public StreamWriter SelectedFileStream => _selectedFileStream;

        private string DialogTitle =>
            _reportType == HardwareReportType.LiveView
                ? LocalizedStrings.HardwareReport_LiveViewFilePickerTitle
                : LocalizedStrings.HardwareReport_DesignViewFilePickerTitle;

        private string DefaultFileName
        {
            get
            {
                string filename = LongPath.GetFileNameWithoutExtension(_project.ProjectFileName);
                string reportFilename = _reportType == HardwareReportType.LiveView
                    ? LocalizedStrings.HardwareReport_DefaultLiveViewReportNameFormat
                    : LocalizedStrings.HardwareReport_DefaultDesignViewReportNameFormat;
                // The project file name without its extension fills the localized format, so a
                // project file named Rig with any extension gives the format text with "Rig"
                // substituted.
                var reportFilenameFormat = string.Format(CultureInfo.CurrentCulture, reportFilename, filename);
                // ChangeExtension replaces any extension the formatted name already has, or
                // appends the CSV default if it has none.
                return LongPath.ChangeExtension(reportFilenameFormat, CsvConstants.DefaultFileExtension);
            }
        }

        private string DefaultDirectory
        {
            get
            {
                // Fallback order: the remembered folder if it still exists, then the folder of a
                // saved project, then the user's Personal special folder.
                string lastLocation = PreferencesHelper.GetPreference(GetType(), HardwareReportLastSaveDirectorySetting, string.Empty);
                if (_project.StorageManager.DirectoryExists(lastLocation))
                {
                    return lastLocation;
                }
                else if (!_project.IsNewAndUnsaved)
                {
                    return LongPath.GetDirectoryName(_project.StoragePath);
                }
                else
                {
                    return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }
        }

        public bool PromptForFilePath()
        {
            // Save-style prompt (PromptForOpen false) for a single file, asking for FileStreamInfo
            // so the storage manager hands back an opened stream.
            PromptForStorageNameOptions options = new PromptForStorageNameOptions(null)
            {
                Title = DialogTitle,
                Pattern = CsvConstants.FileNameFilterDescription,
                OpenStream = PromptForStorageNameOptions.OpenStreamOption.FileStreamInfo,
                MultiSelect = false,
                PromptForOpen = false,
                AllowImport = false,
                ForProject = false,
                InitialDirectory = DefaultDirectory,
                InitialFileName = DefaultFileName,
            };

            if (ShowPromptCore(options))
            {
                // The folder is remembered only after a successful choice; cancelling or an error
                // leaves the preference as it was.
                UpdateLastSaveDirectorySetting(SelectedFilePath);
                return true;
            }

            return false;
        }

        private bool ShowPromptCore(PromptForStorageNameOptions options)
        {
            // Written by the callback below; stays null when the callback reports an error or gets
            // no files.
            FileStreamInfo selectedFile = null;
            try
            {
                // When the callback receives errorInfo it keeps selectedFile unchanged, and
                // FirstOrDefault yields null for an empty result.
                _project.StorageManager.PromptForStorageName(
                    options,
                    PlatformDispatcher.EmptyDispatcher,
                    (fileInfo, errorInfo) =>
                    {
                        if (errorInfo == null)
                        {
                            selectedFile = fileInfo.FirstOrDefault();
                        }
                    });
            }
            catch (StorageManagerException sme)
            {
                // Storage exceptions are shown to the user instead of propagating, and execution
                // goes on to the check below; other exceptions are not caught.
                NIMessageBox.Show(sme.GetUserVisibleMessage(), DialogTitle);
            }
            catch (Exception e) when (ExceptionHelper.IsStorageException(e))
            {
                NIMessageBox.Show(StorageManagerException.GetUserVisibleMessage(e), DialogTitle);
            }

            // A null file info or an empty storage name is treated as a cancel.
            if (string.IsNullOrEmpty(selectedFile?.StorageName))
            {
                return false;
            }

            SelectedFilePath = selectedFile.StorageName;
            // Encoding.UTF8 carries a byte-order-mark preamble, so the writer puts one at the
            // start of the report.
            _selectedFileStream = new StreamWriter(selectedFile.FileStream, Encoding.UTF8);
            return true;
        }

        /// <summary>
        /// Stores the parent folder of the given path, for example the folder that holds
        /// report.csv; a null or empty path is stored as given.
        /// </summary>
        internal static void UpdateLastSaveDirectorySetting(string selectedFilePath)
        {
            string directory = selectedFilePath;
            if (!string.IsNullOrEmpty(selectedFilePath))
            {
                directory = NationalInstruments.Core.IO.LongPath.GetDirectoryName(selectedFilePath);
            }
            PreferencesHelper.SetPreference(typeof(HardwareReportFilePromptHelper), HardwareReportLastSaveDirectorySetting, directory);
        }

        protected override void DisposeManagedResources()
        {
            // Disposing the StreamWriter also closes the file stream it wraps; the null check
            // covers a helper whose prompt never succeeded.
            _selectedFileStream?.Dispose();
            _selectedFileStream = null;

            base.DisposeManagedResources();
        }
    }
}
