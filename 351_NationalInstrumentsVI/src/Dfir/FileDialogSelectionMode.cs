namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Specifies the selection mode of a file or folder path selector control.
    /// </summary>
    public enum FileDialogSelectionMode
    {
        /// <summary>
        /// Only file can be selected
        /// </summary>
        File,

        /// <summary>
        /// Only folder can be selected
        /// </summary>
        Folder,

        /// <summary>
        /// Both file and folder can be selected
        /// </summary>
        FileOrFolder
    }
}
