using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (declared in no part): the storage managers' prompt for the names of files to open or save, with the
    // members 288's data pane and its import/export helpers use. The prompt is the system's file dialog.

    /// <summary>
    /// What the prompt for storage names asks the user.
    /// </summary>
    public class PromptForStorageNameOptions
    {
        /// <summary>Whether and how a stream of a chosen file is opened for the caller.</summary>
        public enum OpenStreamOption
        {
            /// <summary>No stream is opened.</summary>
            None,

            /// <summary>A stream is opened only for the first (primary) file chosen.</summary>
            OnlyForPrimaryFileInfo,

            /// <summary>The chosen file is to be written.</summary>
            Write,

            // The names 259/390's prompts use: no stream (the names only, also when the user picks none), or a stream of
            // the chosen file for reading.
            DoNotOpenStream = None,
            AlwaysReturn = None,
            Yes = OnlyForPrimaryFileInfo,
            AsReadOnly = OnlyForPrimaryFileInfo,
            BinaryReader = OnlyForPrimaryFileInfo,
        }

        /// <summary>Initializes a new instance of the <see cref="PromptForStorageNameOptions"/> class.</summary>
        /// <param name="owner">The element the prompt is for, or null.</param>
        public PromptForStorageNameOptions(Element owner)
        {
            Owner = owner;
        }

        /// <summary>Initializes a new instance of the <see cref="PromptForStorageNameOptions"/> class for no element.</summary>
        public PromptForStorageNameOptions()
            : this(null)
        {
        }

        /// <summary>Gets the element the prompt is for, or null.</summary>
        public Element Owner { get; }

        /// <summary>Gets or sets the storage manager of the place the chosen files are for (the project's), or null.</summary>
        public IStorageManager TargetStorageManager { get; set; }

        /// <summary>Gets or sets the title of the prompt.</summary>
        public string Title { get; set; }

        /// <summary>Gets or sets the file name filter (the file dialogs' form: "description|*.ext").</summary>
        public string Pattern { get; set; }

        /// <summary>Gets or sets whether and how a stream is opened for the chosen files.</summary>
        public OpenStreamOption OpenStream { get; set; }

        /// <summary>Gets or sets whether several files can be chosen.</summary>
        public bool MultiSelect { get; set; }

        /// <summary>Gets or sets whether the prompt opens files (true) or names a file to save (false).</summary>
        public bool PromptForOpen { get; set; }

        /// <summary>Gets or sets whether the chosen files may be imported into the project.</summary>
        public bool AllowImport { get; set; }

        /// <summary>Gets or sets whether the prompt chooses a project file.</summary>
        public bool ForProject { get; set; }

        /// <summary>Gets or sets the folder the prompt starts in.</summary>
        public string InitialDirectory { get; set; }

        /// <summary>Gets or sets the file name the prompt offers.</summary>
        public string InitialFileName { get; set; }

        /// <summary>Gets or sets whether the prompt picks a folder instead of files (313's binary loading locations editor).</summary>
        public bool FolderSelectionMode { get; set; }
    }

    /// <summary>
    /// A file the user chose in the prompt for storage names.
    /// </summary>
    public class StorageNameInfo
    {
        /// <summary>Initializes a new instance of the <see cref="StorageNameInfo"/> class.</summary>
        public StorageNameInfo(string storageName)
        {
            StorageName = storageName;
        }

        /// <summary>Gets the storage name (the full path) of the file.</summary>
        public string StorageName { get; }

        /// <summary>Gets the extension of the file, with its dot.</summary>
        public string FileExtension => Path.GetExtension(StorageName);
    }

    /// <summary>
    /// The prompt for storage names of the storage managers.
    /// </summary>
    public static class StorageManagerPromptExtensions
    {
        /// <summary>
        /// Asks the user for the names of files to open, or of a file to save, and hands them to <paramref name="complete"/>
        /// (null when the user cancels; an error when the prompt failed).
        /// </summary>
        /// <param name="storageManager">The storage manager.</param>
        /// <param name="options">What the prompt asks.</param>
        /// <param name="dispatcher">The caller's dispatcher (the completion is told at once, on the caller's thread).</param>
        /// <param name="complete">Told of the files chosen (the first with a stream when <see cref="PromptForStorageNameOptions.OpenStream"/>
        /// asks for one: read for a file opened, written for a file saved; the caller disposes it), or of the error.</param>
        public static void PromptForStorageName(this IStorageManager storageManager, PromptForStorageNameOptions options, PlatformDispatcher dispatcher,
            Action<IEnumerable<FileStreamInfo>, Exception> complete)
        {
            IEnumerable<FileStreamInfo> chosen = null;
            Exception error = null;
            try
            {
                if (options.FolderSelectionMode)
                {
                    // A folder has no stream: the chosen path alone is handed on (none when cancelled).
                    using (var folderDialog = new System.Windows.Forms.FolderBrowserDialog { Description = options.Title ?? string.Empty, SelectedPath = options.InitialDirectory ?? string.Empty })
                    {
                        chosen = folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK
                            ? new[] { new FileStreamInfo(folderDialog.SelectedPath, Path.GetFileName(folderDialog.SelectedPath), null) }
                            : Enumerable.Empty<FileStreamInfo>();
                    }
                    complete(chosen, null);
                    return;
                }

                FileDialog dialog = options.PromptForOpen
                    ? new OpenFileDialog { Multiselect = options.MultiSelect }
                    : (FileDialog)new SaveFileDialog();
                dialog.Title = options.Title ?? string.Empty;
                dialog.Filter = options.Pattern ?? string.Empty;
                dialog.InitialDirectory = options.InitialDirectory ?? string.Empty;
                dialog.FileName = options.InitialFileName ?? string.Empty;
                if (dialog.ShowDialog() == true)
                {
                    chosen = dialog.FileNames.Select((name, index) => new FileStreamInfo(name, Path.GetFileName(name),
                        index == 0 && options.OpenStream != PromptForStorageNameOptions.OpenStreamOption.None
                            ? (options.PromptForOpen ? (Stream)File.OpenRead(name) : File.Create(name))
                            : null)).ToList();
                }
            }
            catch (Exception e) when (e is InvalidOperationException || e is IOException || e is UnauthorizedAccessException)
            {
                error = e;
            }
            complete(chosen, error);
        }
    }
}
