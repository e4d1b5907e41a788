// Written new: declared nowhere in the tree; PathSelector and NativeFileDialogService name it.
namespace NationalInstruments.Controls
{
    /// <summary>
    /// What a path selector's browse dialog lets the user choose: existing or new files and
    /// folders, or a file to save.
    /// </summary>
    public enum BrowseOption
    {
        /// <summary>Existing files.</summary>
        ExistingFiles,

        /// <summary>Existing folders.</summary>
        ExistingFolders,

        /// <summary>Existing files or folders.</summary>
        ExistingFilesOrFolders,

        /// <summary>New files.</summary>
        NewFiles,

        /// <summary>New folders.</summary>
        NewFolders,

        /// <summary>New files or folders.</summary>
        NewFilesOrFolders,

        /// <summary>New or existing files.</summary>
        NewOrExistingFiles,

        /// <summary>New or existing folders.</summary>
        NewOrExistingFolders,

        /// <summary>New or existing files or folders.</summary>
        NewOrExistingFilesOrFolders,

        /// <summary>A file to save.</summary>
        SaveFiles,

        /// <summary>A file or folder to save.</summary>
        SaveFilesOrFolders,

        /// <summary>The other name of <see cref="ExistingFiles"/> (the path constant's browse command).</summary>
        File = ExistingFiles,

        // The names 362's path control dialog-type commands use.
        /// <summary>The other name of <see cref="ExistingFiles"/>: a file to open.</summary>
        ChooseFile = ExistingFiles,

        /// <summary>The other name of <see cref="ExistingFolders"/>: a folder to select.</summary>
        ChooseFolder = ExistingFolders,

        /// <summary>The other name of <see cref="SaveFiles"/>: a file to save as.</summary>
        SaveFile = SaveFiles,

        /// <summary>The other name of <see cref="ExistingFiles"/>: a file to open (341's documentation node's image picker).</summary>
        OpenFile = ExistingFiles,

        /// <summary>A root and its subfolders (309's path constant; a plain value: no declared option means it).</summary>
        RootAndSubfolders = SaveFilesOrFolders + 1
    }
}
