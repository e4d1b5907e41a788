using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Dock
{
    // Written new (no part holds the docking framework; 351's inactive run panel opens the document window that holds
    // the VI's active run panel): the window of the docking layout that hosts a document's editor. 405's shell keeps its
    // documents in its edit sites and docks only tool windows (DockableWindow), so an editor stands in a document window
    // only where a host docks it in one.

    /// <summary>A docked document window: it holds a document's editor as its content.</summary>
    public class DocumentWindow : ContentControl
    {
        /// <summary>Opens the window: it is shown, brought into view and given the focus.</summary>
        public void Open()
        {
            Visibility = Visibility.Visible;
            BringIntoView();
            Focus();
        }
    }
}
