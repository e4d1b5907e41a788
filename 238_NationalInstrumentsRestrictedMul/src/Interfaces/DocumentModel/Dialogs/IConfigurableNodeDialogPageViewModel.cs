using System.Windows;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs
{
    /// <summary>
    /// View model for a single page of a node configuration dialog.
    /// </summary>
    public interface IConfigurableNodeDialogPageViewModel
    {
        string Title { get; }

        /// <summary>
        /// WPF element hosted as this page's content in the dialog.
        /// </summary>
        FrameworkElement PageView { get; }
    }
}
