/*
 * Defines the editor services offered to plugins: creating and opening projects, file dialogs,
 * message and prompt dialogs, path and localization lookups, and checks on project file names.
 * Dialogs and the MP3 conversion deliver their results through callbacks rather than return
 * values, so callers carry on inside the callback. The open and save dialog objects come from the
 * editor's factory methods, are set up through their properties, and are shown with ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows;


namespace NationalInstruments.X3.PluginInterfaces
{
    /// <summary>
    /// The underlying values follow declaration order, so Close is 0 and Button0 is 1; casting a
    /// zero-based button index straight to this enum is off by one.
    /// </summary>
    public enum IX3EditorDialogResponse
    {
        Close,
        Button0,
        Button1,
        Button2,
    }
    public interface IX3OpenFileDialog
    {
        string InitialDirectory
        {
            get;
            set;
        }
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Multiselect", Justification = "No")]
        bool Multiselect
        {
            get;
            set;
        }
        string Filter
        {
            get;
            set;
        }
        /// <summary>
        /// Completion comes through the bool callback instead of a return value, so an
        /// implementation may finish after this call has returned.
        /// </summary>
        void ShowDialog(Action<bool> showDialogFinished);
        FileInfo File
        {
            get;
        }
        IEnumerable<FileInfo> Files
        {
            get;
        }

    }
    public interface IX3SaveFileDialog
    {
        string DefaultFileName
        {
            get;
            set;
        }
        string Filter
        {
            get;
            set;
        }
        string FileName
        {
            get;
        }
        string InitialDirectory
        {
            get;
            set;
        }
        void ShowDialog(Action<bool> showDialogFinished);
        Stream OpenFile();
    }
    /// <summary>
    /// Inherits INotifyPropertyChanged, so plugins can subscribe to PropertyChanged; of the
    /// properties below, only MuteLobbySound has a setter.
    /// </summary>
    public interface IX3Editor : INotifyPropertyChanged
    {
        void CreateNewProgrammingProject();
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Datalogging", Justification = "No")]
        void CreateNewDataloggingProject();
        void CreateNewProjectFromTemplate(string path);
        void OpenProject(string path);
        void ShowOpenProjectDialog();
        IX3OpenFileDialog CreateOpenFileDialog();
        IX3SaveFileDialog CreateSaveFileDialog();
        void PromptAndAddFileToMediaDictionary(FrameworkElement visual, Action<string> callback);
        /// <summary>
        /// These three dialog methods take the same parameters, up to three button captions and a
        /// callback, and deliver an IX3EditorDialogResponse through it.
        /// </summary>
        void ShowMessageDialog(string message, string button0Text, string button1Text, string button2Text, Action<IX3EditorDialogResponse> callback);
        void ShowWarningDialog(string message, string button0Text, string button1Text, string button2Text, Action<IX3EditorDialogResponse> callback);
        void ShowErrorDialog(string message, string button0Text, string button1Text, string button2Text, Action<IX3EditorDialogResponse> callback);
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Datalogging", Justification = "No")]
        bool AllowDatalogging();
        /// <summary>
        /// Unlike the other dialogs, this one takes a single button caption, and its callback
        /// receives the entered string together with the response.
        /// </summary>
        void ShowStringPromptDialog(string message, string button0Text, string filterRegexPattern, string regexValidationErrorMessage, int stringMaxLength, string dialogTitle, string watermarkText, Action<IX3EditorDialogResponse, string> callback);
        void OpenPdf(string path);
        [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#", Justification = "No.")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string", Justification = "No.")]
        void OpenUrl(string urlString);
        void HighlightBlockInPalette(string blockName);
        string WebServerRoot
        {
            get;
        }
        string LanguageString
        {
            get;
        }
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string", Justification = "No.")]
        string GetFontFamilyStringWithFallbacks(string primaryFontFamilyString);
        string InstalledProjectsRoot { get; }
        string InternalProjectsRoot { get; }
        string ResourcesRoot { get; }
        string ProjectExtensionPattern { get; }
        string RecentProjectsPropertyName { get; }
        IEnumerable<string> RecentProjects
        {
            get;
        }
        bool TeacherVersion { get; }
        bool DeveloperMode { get; }
        bool EditableThirdPartyControls { get; }
        string GetPathFromProjectPathAndLinkName(string projectPath, string linkName);
        string GetLocalizedString(string resource, string key);
        event EventHandler ApplicationExit;
        int MaxFileNameLength { get; }
        string FileNameAllowedCharacters { get; }
        string FileNameRegexPattern { get; }
        bool MuteLobbySound { get; set; }
        /// <summary>
        /// Both add methods take the file's bytes and an overwrite flag and return a bool directly,
        /// so the caller gets the result synchronously rather than through a callback.
        /// </summary>
        bool ConvertAndAddImageToCurrentProject(string fileName, byte[] data, bool overwrite);
        bool AddFileToCurrentProject(string fileName, byte[] data, bool overwrite);
        /// <summary>
        /// Length, characters and uniqueness are checked by three separate bool methods, so a
        /// caller can tell which rule a proposed name breaks.
        /// </summary>
        bool IsFileNameForProjectValidLength(string fileName);
        bool IsFileNameForProjectValidCharacters(string fileName);
        bool IsFileNameForProjectUnique(string fileName);
        /// <summary>
        /// The converted bytes are handed to the callback rather than returned.
        /// </summary>
        void MP3ToWavConvert(string filePath, Action<byte[]> callback);
    }
}
