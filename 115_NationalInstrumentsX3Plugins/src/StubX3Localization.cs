/*
 * Stands in for the editor host, with most members throwing NotImplementedException. The working
 * parts are a two-entry localization lookup, an in-memory list of added file names that drives the
 * uniqueness check, fixed file-name rules, and open and save dialogs that wrap the Win32 dialogs.
 * Each dialog call runs synchronously and calls its callback before returning.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.X3.PluginInterfaces;

namespace NationalInstruments.X3.Plugins
{
    public class StubX3Localization : IX3Editor, INotifyPropertyChanged
    {
        /// <summary>
        /// The resource argument is ignored. The two known identifiers map to format strings with
        /// one {0} placeholder. Any other identifier comes back unchanged, for example "Foo"
        /// returns "Foo".
        /// </summary>
        public string GetLocalizedString(string resource, string identifier)
        {
            switch (identifier)
            {
                case "StatusRecorded":
                    return @"Recorded {0} seconds.";
                case "StatusRecording":
                    return @"Recording from microphone: {0} seconds left.";
                default:
                    return identifier;
            }
        }

        /// <summary>
        /// Declared for the interface but never raised here.
        /// </summary>
        public event EventHandler ApplicationExit;

        /// <summary>
        /// Members that throw NotImplementedException fail on any call, so only the members with
        /// bodies can be used.
        /// </summary>
        public void CreateNewDataloggingProject()
        {
            throw new NotImplementedException();
        }

        public void CreateNewProgrammingProject()
        {
            throw new NotImplementedException();
        }

        public void CreateNewProjectFromTemplate(string path)
        {
            throw new NotImplementedException();
        }

        public bool DeveloperMode
        {
            get { throw new NotImplementedException(); }
        }

        public string GetPathFromProjectPathAndLinkName(string projectPath, string linkName)
        {
            throw new NotImplementedException();
        }

        public void HighlightBlockInPalette(string blockName)
        {
            throw new NotImplementedException();
        }

        public string InstalledProjectsRoot
        {
            get { throw new NotImplementedException(); }
        }

        public string LanguageString
        {
            get { throw new NotImplementedException(); }
        }

        public string GetFontFamilyStringWithFallbacks(string primaryFontFamilyString)
        {
            throw new NotImplementedException();
        }

        public void OpenPdf(string path)
        {
            throw new NotImplementedException();
        }

        public void OpenProject(string path)
        {
            throw new NotImplementedException();
        }

        public void OpenUrl(string urlString)
        {
            throw new NotImplementedException();
        }

        public string ProjectExtensionPattern
        {
            get { throw new NotImplementedException(); }
        }

        public IEnumerable<string> RecentProjects
        {
            get { throw new NotImplementedException(); }
        }

        public string RecentProjectsPropertyName
        {
            get { throw new NotImplementedException(); }
        }

        public string ResourcesRoot
        {
            get { throw new NotImplementedException(); }
        }

        public void ShowOpenProjectDialog()
        {
            throw new NotImplementedException();
        }

        public bool TeacherVersion
        {
            get { throw new NotImplementedException(); }
        }

        public string WebServerRoot
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Declared for the interface but never raised by this class.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Records names in the order they were added. data and overwrite are ignored, duplicates
        /// are kept, and the call always reports success.
        /// </summary>
        private List<string> addedFiles = new List<string>();
        public bool AddFileToCurrentProject(string filename, byte[] data, bool overwrite)
        {
            addedFiles.Add(filename);
            return true;
        }

        public string FileNameAllowedCharacters
        {
            get { return "0-9, A-Z, space"; }
        }

        /// <summary>
        /// Anchored at both ends: digits, letters and spaces, then ".rgf" or ".rsf". For example,
        /// "my song.rgf" matches, but "my_song.rgf" does not.
        /// </summary>
        public string FileNameRegexPattern
        {
            get { return @"^[0-9a-zA-Z ]*\.r[gs]f$"; }
        }

        public string InternalProjectsRoot
        {
            get { throw new NotImplementedException(); }
        }

        public bool MuteLobbySound
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Uses exact, case-sensitive string matching. After "a.rgf" is added, "A.rgf" still counts
        /// as unique.
        /// </summary>
        public bool IsFileNameForProjectUnique(string filename)
        {
            return !addedFiles.Contains(filename);
        }

        /// <summary>
        /// Always true; neither FileNameRegexPattern nor MaxFileNameLength is checked here.
        /// </summary>
        public bool IsFileNameForProjectValidCharacters(string filename)
        {
            return true;
        }

        public bool IsFileNameForProjectValidLength(string filename)
        {
            return true;
        }

        /// <summary>
        /// Fixed limit that IsFileNameForProjectValidLength does not enforce.
        /// </summary>
        public int MaxFileNameLength
        {
            get { return 31; }
        }

        /// <summary>
        /// Adapts the WPF OpenFileDialog to IX3OpenFileDialog.
        /// </summary>
        private class SilverlightOpenFileDialog : IX3OpenFileDialog
        {
            private Microsoft.Win32.OpenFileDialog dialog;

            public SilverlightOpenFileDialog()
            {
                dialog = new Microsoft.Win32.OpenFileDialog();
            }

            public System.IO.FileInfo File
            {
                // An empty file name, which is what remains when no file was picked, gives null
                // instead of a FileInfo.
                get { return string.IsNullOrEmpty(dialog.FileName) ? null : new FileInfo(dialog.FileName); }
            }

            public IEnumerable<System.IO.FileInfo> Files
            {
                get { throw new NotImplementedException(); }
            }

            public string Filter
            {
                get { return dialog.Filter; }
                set { dialog.Filter = value; }
            }

            public string InitialDirectory
            {
                get { return dialog.InitialDirectory; }
                set { dialog.InitialDirectory = value; }
            }

            public bool Multiselect
            {
                get { return dialog.Multiselect; }
                set { dialog.Multiselect = value; }
            }

            public void ShowDialog(Action<bool> showDialogFinished)
            {
                // ShowDialog blocks until the dialog closes.
                // A null result counts as cancel, and the callback runs before this method
                // returns.
                bool success = dialog.ShowDialog() ?? false;
                showDialogFinished(success);
            }
        }

        private class SilverlightSaveFileDialog : IX3SaveFileDialog
        {
            private Microsoft.Win32.SaveFileDialog dialog;

            public SilverlightSaveFileDialog()
            {
                dialog = new Microsoft.Win32.SaveFileDialog();
            }

            public string DefaultFileName
            {
                get { return dialog.FileName; }
                set { dialog.FileName = value; }
            }

            /// <summary>
            /// SafeFileName is the chosen name without its directory, so FileName and
            /// DefaultFileName can differ for the same dialog.
            /// </summary>
            public string FileName
            {
                get { return dialog.SafeFileName; }
            }

            public string Filter
            {
                get { return dialog.Filter; }
                set { dialog.Filter = value; }
            }

            /// <summary>
            /// Fixed at empty: the setter drops its value and the inner dialog's directory is never
            /// touched.
            /// </summary>
            public string InitialDirectory
            {
                get { return string.Empty; }
                set {  }
            }

            /// <summary>
            /// Opens the file the user picked, so it is meant to be called after ShowDialog has
            /// reported success.
            /// </summary>
            public Stream OpenFile()
            {
                return dialog.OpenFile();
            }

            public void ShowDialog(Action<bool> showDialogFinished)
            {
                // A null result counts as cancel, and the callback runs before this method
                // returns.
                bool success = dialog.ShowDialog() ?? false;
                showDialogFinished(success);
            }
        }


        /// <summary>
        /// Each call makes a fresh wrapper and dialog, so no settings carry over between calls.
        /// </summary>
        public IX3OpenFileDialog CreateOpenFileDialog()
        {
            return new SilverlightOpenFileDialog();
        }

        public IX3SaveFileDialog CreateSaveFileDialog()
        {
            return new SilverlightSaveFileDialog();
        }

        /// <summary>
        /// Does nothing and never calls the callback, so a caller waiting for the converted bytes
        /// gets no result.
        /// </summary>
        public void MP3ToWavConvert(string filePath, Action<byte[]> callback)
        {
        }

        public void ShowMessageDialog(string message, string button0Text, string button1Text, string button2Text,
            Action<IX3EditorDialogResponse> callback)
        {
            throw new NotImplementedException();
        }

        public void PromptAndAddFileToMediaDictionary(FrameworkElement visual, Action<string> callback)
        {
            throw new NotImplementedException();
        }

        public bool EditableThirdPartyControls
        {
            get { throw new NotImplementedException(); }
        }

        public void ShowStringPromptDialog(string message, string button0Text, string filterRegexPattern,
            string regexValidationErrorMessage, int stringMaxLength, string dialogTitle, string watermarkText,
            Action<IX3EditorDialogResponse, string> callback)
        {
            throw new NotImplementedException();
        }

        public bool ConvertAndAddImageToCurrentProject(string fileName, byte[] data, bool overwrite)
        {
            throw new NotImplementedException();
        }

        public void ShowWarningDialog(string message, string button0Text, string button1Text, string button2Text,
            Action<IX3EditorDialogResponse> callback)
        {
            throw new NotImplementedException();
        }

        public void ShowErrorDialog(string message, string button0Text, string button1Text, string button2Text,
            Action<IX3EditorDialogResponse> callback)
        {
            throw new NotImplementedException();
        }

        public bool AllowDatalogging()
        {
            throw new NotImplementedException();
        }
    }
}
