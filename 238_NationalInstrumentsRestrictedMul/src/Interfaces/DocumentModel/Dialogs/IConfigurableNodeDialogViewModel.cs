using System.Collections.ObjectModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs
{
    /// <summary>
    /// View model for a node configuration dialog made of pages.
    /// </summary>
    public interface IConfigurableNodeDialogViewModel
    {
        string Title { get; }

        /// <summary>
        /// Observable, so pages added or removed show up in a bound dialog.
        /// </summary>
        ObservableCollection<IConfigurableNodeDialogPageViewModel> Pages { get; }
    }
}
