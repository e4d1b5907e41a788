using System.Windows;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): the behavior that lets files be dragged onto an edit control from the
    // system's file explorer, which part 318's panel edit control registers as it initializes (its clipboard helper
    // converts the files dropped).

    /// <summary>The drag and drop behaviors of edit controls.</summary>
    public static class DocumentEditControlDragDropBehavior
    {
        /// <summary>
        /// Lets an edit control take files dragged from the file explorer: it accepts drops, and while files are dragged
        /// over it the drop is shown as a copy (the edit control's own handlers, which run first, may show otherwise).
        /// Registering twice adds the handler once.
        /// </summary>
        /// <param name="editControl">The edit control.</param>
        public static void RegisterFileExplorerBehavior(DocumentEditControl editControl)
        {
            if (editControl == null)
            {
                return;
            }
            editControl.AllowDrop = true;
            editControl.DragOver -= OnDragOver;
            editControl.DragOver += OnDragOver;
        }

        private static void OnDragOver(object sender, DragEventArgs e)
        {
            if (!e.Handled && e.Data != null && e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effects = DragDropEffects.Copy;
                e.Handled = true;
            }
        }
    }
}
