using System.Collections.ObjectModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FIR
{
    /// <summary>
    /// Encapsulates XilinxFir configuration dialog.
    /// </summary>
    public class XilinxFirConfigDialogViewModel : IConfigurableNodeDialogViewModel
    {
        private readonly IXilinxFir _model;
        /// <summary>
        /// The dialog has a single page, added by the constructor. Pages returns this same
        /// collection each time.
        /// </summary>
        private readonly ObservableCollection<IConfigurableNodeDialogPageViewModel> _pages = new ObservableCollection<IConfigurableNodeDialogPageViewModel>();

        /// <summary>
        /// Instantiates a new instance of the <see cref="XilinxFirConfigDialogViewModel"/> class.
        /// </summary>
        /// <param name="model">Model of the configurable node.</param>
        public XilinxFirConfigDialogViewModel(IXilinxFir model)
        {
            _model = model;
            _pages.Add(new XilinxFirConfigPageViewModel(_model));
        }
        
        /// <summary>
        /// Gets the title for the configuration dialog.
        /// </summary>
        public string Title
        {
            get
            {
                // Read from the model on each access, so the title follows model changes.
                return _model.ConfigurationDialogTitle;
            }
        }

        /// <summary>
        /// Observable collection of <see cref="IConfigurableNodeDialogPageViewModel"/> objects
        /// that appear as pages in the dialog.
        /// </summary>
        public ObservableCollection<IConfigurableNodeDialogPageViewModel> Pages
        {
            get
            {
                return _pages;
            }
        }
    }
}
