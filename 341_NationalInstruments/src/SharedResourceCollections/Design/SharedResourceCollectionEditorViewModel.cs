using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SharedResourceCollections.Design
{
    /// <summary>
    /// Represents EditorViewModel for Shared Resource Collection
    /// </summary>
    public class SharedResourceCollectionEditorViewModel : DocumentEditControlViewModel
    {
        private SharedResourceCollectionRootViewModel _collectionRootViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="SharedResourceCollectionEditorViewModel"/> class.
        /// </summary>
        public SharedResourceCollectionEditorViewModel()
        {
        }

        /// <summary>
        /// Gets or sets the model object for the dataflow EditControl.
        /// </summary>
        public SharedResourceCollection Model { get { 
            // The getter reads the collection from the document, while the setter stores to the
            // base model. The two are separate sources.
            return Document.SharedResourceCollection; }
            set { base.Model = value;}}

        /// <summary>
        /// Gets the document that is being edited by the edit control.
        /// </summary>
        public SharedResourceCollectionDocument Document
        {
            // Throws InvalidCastException if the base document is not a shared resource collection
            // document.
            get { return (SharedResourceCollectionDocument)base.Document; }
        }

        /// <summary>
        /// Gets the dataflow root view model.
        /// </summary>
        public SharedResourceCollectionRootViewModel CollectionRootViewModel
        {
            get
            {
                // Created once on first access and cached. Later changes to Model do not replace
                // the cached view model.
                if (_collectionRootViewModel == null)
                {
                    _collectionRootViewModel = (SharedResourceCollectionRootViewModel)
                        base.Designer.FindOrCreateViewModelForModel(this, Model);                    
                }
                return _collectionRootViewModel;
            }
        }
    }
}
