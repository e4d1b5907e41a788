/*
 * Dialog view model for a DDS node: it takes its title from the model and offers the synthesis
 * page, which shares the same model so edits on that page write straight to it.
 */
using System.Collections.ObjectModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS.Interfaces;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS.ViewModel
{
    public class XilinxDDSConfigDialogViewModel : ViewModelBase, IConfigurableNodeDialogViewModel
    {
        private readonly IXilinxDDS _model;
        private readonly ObservableCollection<IConfigurableNodeDialogPageViewModel> _pages = new ObservableCollection<IConfigurableNodeDialogPageViewModel>();

        public XilinxDDSConfigDialogViewModel(IXilinxDDS model)
        {
            _model = model;
            // The single page is built here from the same model, so page edits reach the model
            // this dialog was created with.
            _pages.Add(new XilinxDDSConfigSynthesisPageViewModel(_model));
        }

        #region IConfigurableNodeDialogViewModel

        public string Title
        {
            get { return _model.ConfigurationDialogTitle; }
        }

        public ObservableCollection<IConfigurableNodeDialogPageViewModel> Pages
        {
            get { return _pages; }
        }

        #endregion
    }
}
