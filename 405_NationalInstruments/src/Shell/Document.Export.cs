using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows;
using Microsoft.Win32;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.Shell
{
    // Written new: the check of the file chosen in a document's export dialog, which the external file's export command
    // hooks to the dialog's FileOk in place of the dialog's own overwrite prompt.
    public partial class Document
    {
        /// <summary>Checks the file chosen in a document's export dialog: a file that exists is replaced only when the
        /// user agrees to; otherwise the dialog stays open.</summary>
        /// <param name="sender">The export dialog.</param>
        /// <param name="e">Cancelled to keep the dialog open.</param>
        protected static void ExportDocumentDialogFileOkHandler(object sender, CancelEventArgs e)
        {
            var dialog = (FileDialog)sender;
            if (File.Exists(dialog.FileName))
            {
                var answer = NIMessageBox.Show(
                    string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Document_ExportReplaceExistingFileFormat, dialog.FileName),
                    dialog.Title,
                    MessageBoxButton.YesNo);
                e.Cancel = answer != MessageBoxResult.Yes;
            }
        }
    }
}
