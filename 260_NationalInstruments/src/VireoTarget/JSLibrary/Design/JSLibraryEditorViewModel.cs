using NationalInstruments.Shell;
using NationalInstruments.Design;
using NationalInstruments.VireoTarget.JSLibrary.Design;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using Document = NationalInstruments.Shell.Document;
using NationalInstruments.Core;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using System.Windows;
using Controls = NationalInstruments.Controls;

namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
    /// <summary>
    /// The document edit view model for the JSLibrary.
    /// </summary>
    public class JSLibraryEditorViewModel : DocumentEditControlViewModel
    {
        /// <summary>
        /// Created lazily on first access of LibraryViewModel and reused afterwards.
        /// </summary>
        private JSLibraryViewModel _viewModel;

        /// <inheritdoc />
        protected override void Initialize(IDocumentEditControlInfo info)
        {
            base.Initialize(info);
            // Runs after base.Init, then makes the document's library the model of this view.
            Model = Document.Library;
        }
        /// <summary>
        /// Gets the HTML file being edited.
        /// </summary>
        public JSLibraryDocument Document => (JSLibraryDocument)base.Document;

        /// <summary>
        /// Gets the view model for the designer.
        /// </summary>
        public JSLibraryViewModel LibraryViewModel
        {
            get
            {
                if (_viewModel == null)
                {
                    // An existing designer host is left as is. Otherwise this control's host is
                    // given to the designer before the lookup.
                    if (Designer.Host == null)
                    {
                        Designer.Host = Host;
                    }
                    // The cast relies on JSLibraryViewModelProvider, which builds a
                    // JSLibraryViewModel for each JSLibraryDefinition.
                    _viewModel = (JSLibraryViewModel)Designer.FindOrCreateViewModelForModel(this, Document.Library);
                }
                return _viewModel;
            }
        }
    }

    /// <summary>
    /// This exports a ViewModelProvider for the requested FileType.
    /// </summary>
    [ExportProvideViewModels(typeof(JSLibraryDocumentEditor))]
    public class JSLibraryViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Initializes a new instance of <see cref="JSLibraryViewModelProvider" />.
        /// </summary>
        public JSLibraryViewModelProvider() => AddSupportedModel<JSLibraryDefinition>(definition => new JSLibraryViewModel(definition));
    }
}
