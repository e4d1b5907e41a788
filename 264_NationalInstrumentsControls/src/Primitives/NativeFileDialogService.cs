using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Dialogs.Controls;
using Microsoft.WindowsAPICodePack.Shell;
using NationalInstruments.Controls.LabVIEW.Resources;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Internal service to open the native file and folder dialogs.
    /// </summary>
    public class NativeFileDialogService : NationalInstruments.Controls.Internal.IFileDialogService
    {
        /// <summary>
        /// Set only by the Select Current Directory button handler; ChooseFile clears it before
        /// each dialog so a folder pick from an earlier call cannot leak into a later result.
        /// </summary>
        private bool _closedByFolder;
        /// <summary>
        /// Meaningful only while _closedByFolder is true; otherwise it may hold a stale folder from
        /// an earlier call.
        /// </summary>
        private string _selectedDirectory;
        private readonly FrameworkElement _dialogLauncher;

        /// <summary>
        /// Creates a new instance of the <see cref="NativeFileDialogService"/> class.
        /// </summary>
        public NativeFileDialogService() : this(null)
        {
        }
        /// <summary>
        /// Creates a new instance of the <see cref="NativeFileDialogService"/> class.
        /// </summary>
        public NativeFileDialogService(FrameworkElement dialogLauncher)
        {
            // May be null, in which case the dialog is shown without an owner window.
            _dialogLauncher = dialogLauncher;
        }

        /// <summary>
        /// Opens a native dialog for file/folder selection, with no prompt, filters or button text, starting at the
        /// desktop.
        /// </summary>
        /// <param name="options">What to select.</param>
        /// <returns>Selected path or null if no selection was made.</returns>
        public string ChooseFile(Controls.BrowseOption options)
        {
            return ChooseFile(options, null, null, null, null);
        }

        /// <summary>
        /// Opens a native dialog for file/folder selection.
        /// </summary>
        /// <param name="options">Controls wether to select existing files or folders, or create new files or folders. File selection can be combined with folder selection.</param>
        /// <param name="prompt">Text to describe the purpose of the selection.</param>
        /// <param name="initialDirectory">Directory where to start browsing.</param>
        /// <param name="filters">Available filters.</param>
        /// <param name="buttonText">Text for the final button.</param>
        /// <returns>Selected path or null if no selection was made.</returns>
        public string ChooseFile(Controls.BrowseOption options, string prompt, string initialDirectory, IEnumerable<FileDialogFilter> filters, string buttonText)
        {
            // Evaluate the boolean settings that these enum values represent.

            // True for any folder mode options.
            bool folderIsTarget = false;
            // True for any file mode options.
            bool fileIsTarget = false;
            // True if using the option SaveFiles or SaveFilesOrFolders.
            bool showSaveDialog = false;
            // True for any options that allow you to select an existing file or folder.
            bool allowSelectExisting = false;

            // An option not listed leaves all four flags false, giving an open dialog with no
            // folder button, no filters and no existence check.
            switch (options)
            {
                case Controls.BrowseOption.ExistingFiles:
                    fileIsTarget = true;
                    allowSelectExisting = true;
                    break;

                case Controls.BrowseOption.ExistingFolders:
                    folderIsTarget = true;
                    allowSelectExisting = true;
                    break;

                case Controls.BrowseOption.ExistingFilesOrFolders:
                    fileIsTarget = true;
                    folderIsTarget = true;
                    allowSelectExisting = true;
                    break;

                case Controls.BrowseOption.NewFiles:
                    fileIsTarget = true;
                    showSaveDialog = true;
                    break;

                case Controls.BrowseOption.NewFolders:
                    folderIsTarget = true;
                    showSaveDialog = true;
                    break;

                case Controls.BrowseOption.NewFilesOrFolders:
                    fileIsTarget = true;
                    folderIsTarget = true;
                    showSaveDialog = true;
                    break;

                // Unlike NewOrExistingFolders, this leaves allowSelectExisting false, so
                // targetIsNewOnly becomes true, yet OnOk only checks overwrite for folder-only
                // targets; the existing-file prompt is left to the dialog itself.
                case Controls.BrowseOption.NewOrExistingFiles:
                    fileIsTarget = true;
                    showSaveDialog = true;
                    break;

                case Controls.BrowseOption.NewOrExistingFolders:
                    folderIsTarget = true;
                    showSaveDialog = true;
                    allowSelectExisting = true;
                    break;

                case Controls.BrowseOption.NewOrExistingFilesOrFolders:
                    fileIsTarget = true;
                    folderIsTarget = true;
                    showSaveDialog = true;
                    allowSelectExisting = true;
                    break;
                case Controls.BrowseOption.SaveFiles:
                    fileIsTarget = true;
                    showSaveDialog = true;
                    allowSelectExisting = true;
                    break;
                case Controls.BrowseOption.SaveFilesOrFolders:
                    fileIsTarget = true;
                    folderIsTarget = true;
                    showSaveDialog = true;
                    allowSelectExisting = true;
                    break;
            }
            
            // SaveAs dialogs (Save Files and Save Files or Folders) are odd in that the
            // target folder selection will pass through to files. In all but those two 
            // modes, we need to check the sender filename to make sure it's the proper type.
            bool targetIsFolderOnly = folderIsTarget && !fileIsTarget;
            // Together with targetIsFolderOnly, this decides whether an existing folder prompts a
            // replace confirmation.
            bool targetIsNewOnly = showSaveDialog && !allowSelectExisting;
            // True only for the three Existing* options, which are the only ones that make the
            // dialog insist the file exists.
            bool shouldEnsureFileExists = !showSaveDialog && allowSelectExisting;
            // Only these two options get a real save dialog; the other New* options use an open
            // dialog relabelled as Save.
            bool isSaveDialog = options == Controls.BrowseOption.SaveFiles || options == Controls.BrowseOption.SaveFilesOrFolders;
            // Only add the "Select Current Directory" button if the user selects a folder
            // and the dialog is one that allows selecting an already-existing folder.
            bool needsSelectFolderButton = folderIsTarget && (fileIsTarget || !shouldEnsureFileExists);

            // Must be reset before showing the dialog, because the result check below trusts this
            // flag over the dialog's own result.
            _closedByFolder = false;

            CommonFileDialog fd;
            if (isSaveDialog)
                fd = new CommonSaveFileDialog();
            else
                fd = new CommonOpenFileDialog();

            // Hook up OnOK so we can handle folder/new settings
            fd.FileOk += (s, e) => OnOk(s, targetIsFolderOnly, targetIsNewOnly, e);

            // The handlers above capture fd, so both they and the button click run only while the
            // dialog is shown inside this block.
            using (fd)
            {
                // DefaultExtension is cleared here and set again by ProcessFilters only when files
                // are a target, so folder-only dialogs never append an extension.
                fd.RestoreDirectory = true;
                fd.EnsurePathExists = true;
                fd.DefaultExtension = string.Empty;

                // With the folder button present, folders are chosen through that button, so the
                // dialog stays in file mode; here that is only ExistingFolders.
                if (folderIsTarget && !needsSelectFolderButton)
                {
                    // The CommonOpenFileDialog supports an IsFolderPicker property
                    // The CommonSaveAsDialog simply doesn't allow folder picking, but
                    // also doesn't set this property.
                    // Rather than duplicate the save as FileName->FolderName handling below, just
                    // cast the dialog and set the property directly.
                    var openDialog = fd as CommonOpenFileDialog;
                    // A save dialog has no folder-picker mode, so the cast yields null and the
                    // property is skipped.
                    if (openDialog != null)
                    {
                        openDialog.IsFolderPicker = true;
                    }
                }

                if (shouldEnsureFileExists)
                {
                    fd.EnsureFileExists = true;
                }

                if (!string.IsNullOrEmpty(prompt))
                {
                    fd.Title = prompt;
                }

                initialDirectory = PreparePathForInitialDirectory(initialDirectory);
                if (string.IsNullOrWhiteSpace(initialDirectory))
                {
                    initialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                }
                // The desktop lookup can itself return an empty string, so this second check keeps
                // an empty value off the dialog.
                if (!string.IsNullOrWhiteSpace(initialDirectory))
                {
                    fd.InitialDirectory = initialDirectory;
                }
                if (fileIsTarget) // show file/folder filters
                {
                    ProcessFilters(fd, filters);
                }

                // Ok. If we're saving a file, we're going to pop a SaveDialog unless they have specified
                // a folder button label. (Save dialog ignores it). So determine if buttonText has a value
                // to save. Then ignore the value passed to buttonText.
                bool btHasValue = !string.IsNullOrEmpty(buttonText);
                // When the folder button is present, buttonText labels that button instead, and
                // the OK button keeps its default text.
                if (btHasValue && !needsSelectFolderButton) // user specified button label
                {
                    fd.OkButtonLabel = buttonText;
                }
                else if (showSaveDialog && !isSaveDialog) // dialog defined by option
                {
                    // A real save dialog already has a save label, so only the open dialog
                    // standing in for a New* option is relabelled.
                    fd.OkButtonLabel = LocalizedStrings.NativeFileDialogService_DefaultSaveDialogButtonLabel;
                }

                if (needsSelectFolderButton)
                {
                    CommonFileDialogButton btnSelectCurFolder = new CommonFileDialogButton();
                    if (!btHasValue)
                    {
                        buttonText = LocalizedStrings.NativeFileDialogService_DefaultSelectCurrentDirectoryLabel;
                    }
                    btnSelectCurFolder.Text = buttonText;
                    btnSelectCurFolder.IsProminent = true;
                    btnSelectCurFolder.Click += (s, e) => OnSelectCurrentDirectory(s, targetIsNewOnly);
                    fd.Controls.Add(btnSelectCurFolder);
                }

                // Passing the owning window keeps the dialog modal to the window that holds the
                // launcher element.
                bool result = _dialogLauncher != null
                    ? fd.ShowDialog(VisualTreeWalker.FindAncestorOfType<Window>(_dialogLauncher))
                         == CommonFileDialogResult.Ok
                    : fd.ShowDialog() == CommonFileDialogResult.Ok;
                if (result || _closedByFolder)
                {
                    // _closedByFolder is checked first because closing from the button does not
                    // give an Ok result and fd.FileName would not be the chosen folder.
                    return _closedByFolder ? _selectedDirectory : fd.FileName;
                }
            }
            return null;
        }

        // Be aware this can be called twice if the file doesn't exist and the user chooses to replace it, it has to re-check any contraint.
        private static void OnOk(object sender, bool targetIsFoldersOnly, bool targetIsNewOnly, CancelEventArgs e)
        {
            // May run twice when the user agrees to replace a file, so every check below must hold
            // again on the second call.
            string[] filenames = ((CommonFileDialog)sender).GetFileNames();
            string filename;
            // If multiple items are returned and the only target is file, we can't accept it.
            // (Multi-folder select isn't supported by the APIs)
            if (filenames.Length != 1)
            {
                // Zero or several names cancel the OK and keep the dialog open.
                e.Cancel = true;
                return;
            }
            else
            {
                filename = filenames[0];
            }

            // Check the filename target. This is to let SaveAs types pass folders in the filename
            // so we can tell the user they can't do that when they are looking at a file-only or network dialog.

            // The path type must match the target, we know best though what the user selected. This will also cover the case
            // where a folder dialog returns a library file. (If the AmbiguousLibraryNameHandling is set to FileNames, the API will
            // return the library filename instead of the resovled container).
            string message = null;
            bool showMsg = false;
            try
            {
                // Typical win32 apis would require trailing backslash on folders, but
                // the directory library does not.
                System.IO.FileAttributes fileAttributes = LongPathFile.GetAttributes(filename);

                // A save dialog can return a typed folder name, and a folder dialog can return a
                // library file, so the real attributes are checked rather than trusted.
                if (targetIsFoldersOnly && (fileAttributes & System.IO.FileAttributes.Directory) == 0)
                {
                    showMsg = true;
                    message = LocalizedStrings.NativeFileDialogService_CannotSelectFileForFolderPathMessage;
                }

                if (showMsg)
                {
                    MessageBox.Show(message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    e.Cancel = true;
                }
                else if ((targetIsFoldersOnly & targetIsNewOnly))
                {
                    // Only new-only folder targets get a replace prompt; answering No keeps the
                    // dialog open.
                    e.Cancel = !VerifyOverwriteFolder(filename);
                }
            }
            catch (ArgumentException) // from the long path apis
            {
                // ignore,common dialog does path validation
            }
            catch (System.IO.PathTooLongException)
            {
                // ignore
            }
            catch (NotSupportedException)
            {
                // ignore
            }
            catch (System.IO.FileNotFoundException)
            {
                // ignore
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                // ignore
            }
            catch (System.IO.IOException)
            {
                // ignore
            }
            catch (UnauthorizedAccessException)
            {
                // ignore
            }
        }

        /// <summary>
        /// warnOnExisting is targetIsNewOnly, so only options that forbid existing items ask before
        /// accepting an existing folder.
        /// </summary>
        private void OnSelectCurrentDirectory(object sender, bool warnOnExisting)
        {
            CommonFileDialog fd = (CommonFileDialog)((CommonFileDialogButton)sender).HostingDialog;
            string folderName = GetSelectedDirectory(fd);
            if (!warnOnExisting || VerifyOverwriteFolder(folderName))
            {
                // Reads the folder a second time after the confirmation box has closed.
                _selectedDirectory = GetSelectedDirectory(fd);
                _closedByFolder = true;
                // Closing does not give an Ok result; ChooseFile relies on _closedByFolder to
                // return the folder.
                fd.Close();
            }
        }

        private static string PreparePathForInitialDirectory(string path)
        {
            try
            {
                // A relative, null or empty path returns null, so the caller falls back to the
                // desktop.
                if (LongPath.IsPathRooted(path))
                {
                    string pathPattern = path;
                    do
                    {
                        if (LongPathDirectory.Exists(pathPattern))
                        {
                            return pathPattern;
                        }
                        // Ends at the root, whose directory name is null; if no ancestor exists,
                        // the result is null.
                        pathPattern = LongPath.GetDirectoryName(pathPattern);
                    } while (!string.IsNullOrEmpty(pathPattern));
                }
                return null;
            }
            catch (ArgumentException)
            {
                // Catch ArgumentException, which gets thrown if the path has invalid characters.
                return null;
            }
        }

        private static void ProcessFilters(CommonFileDialog fd, IEnumerable<Controls.FileDialogFilter> filters)
        {
            if (filters != null)
            {
                // Filters with no extensions are dropped rather than added with an empty pattern.
                var commonFileDialogFilters = from f in filters
                                              where f.Extensions.Any()
                                              select CreateCommonFileDialogFilter(f);
                fd.Filters.AddRange(commonFileDialogFilters);
            }

            // Makes sure there is at least one filter, so the First calls below cannot fail on an
            // empty list.
            if (!fd.Filters.Any())
            {
                fd.Filters.Add(new CommonFileDialogFilter(LocalizedStrings.NativeFileDialogService_AllFilesPatternLabel, "*"));
            }

            // Makes the first extension of the first filter the default; with the fallback filter
            // that is "*".
            fd.DefaultExtension = fd.Filters.First().Extensions.First();
        }

        private static CommonFileDialogFilter CreateCommonFileDialogFilter(Controls.FileDialogFilter filter)
        {
            string label = filter.Label;
            if (string.IsNullOrEmpty(label))
            {
                label = LocalizedStrings.NativeFileDialogService_DefaultPatternLabel;
            }

            var commonFileDialogFilter = new CommonFileDialogFilter { DisplayName = label };
            commonFileDialogFilter.Extensions.AddRange(filter.Extensions);

            return commonFileDialogFilter;
        }

        private static bool VerifyOverwriteFolder(string folderPath)
        {
            // The CommonDialog has reliable verification of existing files. We don't get that
            // for folders. So if neither existing file nor existing folder is allowed then it
            // cannot exist. (and we expect that to be rare, (More likely if they are trying to
            // save a file and folder, then they still want to select an existing folder and warn
            // them it already exists)
            return !LongPathDirectory.Exists(folderPath) || MessageBox.Show(
                string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.NativeFileDialogService_ReplaceFolderMessageFormat, folderPath),
                string.Empty,
                MessageBoxButton.YesNo,
                MessageBoxImage.Exclamation) == MessageBoxResult.Yes;
        }

        private static string GetSelectedDirectory(CommonFileDialog dialog)
        {
            string selectedFolder = dialog.GetFolder();
            
            // Are we actually selecting a library? (That filename may be the library name even if the
            // user had a "Computer" folder selected.
            if (LongPath.GetExtension(selectedFolder) == ".library-ms")
            {
                // Get the save folder we selected from the library by resolving the library and getting the actual path
                    using (ShellLibrary library = ShellLibrary.Load(
                        LongPath.GetFileNameWithoutExtension(selectedFolder),
                        true))
                    {
                        return library.DefaultSaveFolder;
                    }
            }

            return selectedFolder;
        }
    }
}
