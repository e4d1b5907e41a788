using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Specifies whether the directory or data file contains both directories and data files,
    /// or only one or the other.
    /// </summary>
    public enum FileDialogSelectionMode
    {
        /// <summary>
        /// Dialog selection is limited to files only.
        /// </summary>
        File,

        /// <summary>
        /// Dialog selection is limited to directories only.
        /// </summary>
        Folder,

        /// <summary>
        /// Either directories or files may be selected.
        /// </summary>
        FileOrFolder,
    }
}
