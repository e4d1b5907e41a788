// Written new: declared nowhere in the tree; NativeFileDialogService implements it and PathSelectorInteractor browses
// through it.
using System.Collections.Generic;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Lets the user choose a file or folder in a dialog.
    /// </summary>
    public interface IFileDialogService
    {
        /// <summary>
        /// Shows the dialog; returns the chosen path, or null when the user cancels.
        /// </summary>
        string ChooseFile(BrowseOption options, string prompt, string initialDirectory, IEnumerable<FileDialogFilter> filters, string buttonText);
    }
}
