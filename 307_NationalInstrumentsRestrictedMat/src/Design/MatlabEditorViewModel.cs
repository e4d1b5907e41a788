using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;

using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// The document editor view model for a Matlab code editor.
    /// </summary>
    public class MatlabEditorViewModel : DocumentEditControlViewModel
    {
        private MatlabViewModel _viewModel;
        
        /// <summary>
        /// Initialize an instance of the MatlabEditorViewModel class.
        /// </summary>
        /// <param name="info">The view information.</param>
        protected override void Initialize(IDocumentEditControlInfo info)
        {
            base.Initialize(info);
            // Model is the document's library, the same element LibraryViewModel builds its view
            // model from.
            Model = Document.Library;
        }

        /// <summary>
        /// Gets the MatlabDocument associated with this instance of the MatlabEditorViewModel class.
        /// </summary>
        public MatlabDocument Document
        {
            get { return (MatlabDocument)base.Document; }
        }

        /// <summary>
        /// Gets the source Matlab document view model.
        /// </summary>
        public MatlabViewModel LibraryViewModel
        {
            get
            {
                // Created lazily on first access and cached, so later reads return the same
                // instance.
                if (_viewModel == null)
                {
                    // in the custom ICreate.CreateDocumentEditor, we should initialize the host and site first.
                    if (Designer.Host == null)
                    {
                        Designer.Host = Host;
                    }
                    // The designer's host must be set before this lookup. A host that is already
                    // set is left unchanged.
                    _viewModel = (MatlabViewModel)Designer.FindOrCreateViewModelForModel(this, Document.Library);
                }
                return _viewModel;
            }
        }
    }
}
