using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Shell;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;


namespace NationalInstruments.Shell
{
    /// <summary>
    /// Represents a shell-side Document the user may select in the listbox as well as
    /// a model-side model representation. Both objects (Document and Model) may
    /// be set to null if the user typed in a name of a document that does not exist.
    /// </summary> 
    public class SaveDocumentItem : INotifyPropertyChanged
    {
        private string _storagePath;

        /// <summary>
        /// Gets/sets the Document being saved.
        /// </summary> 
        public IReferencedFileProjectItem Document { get; set; }

        /// <summary>
        /// Gets/sets a constructed file filter to display to the user.
        /// </summary>
        /// <example>For example, for a web service project, this might return "WSDL document services (*.wsdl)|*.wsdl|All Files (*.*)|*.*".</example>
        public string FileFilter { get; set; }

        /// <summary>
        /// Gets/sets the path name to display to the user.  This name may be different than the path
        /// name defined by the Document.
        /// </summary> 
        public string StoragePath
        {
            get { return _storagePath; }

            set
            {
				// Compared before trimming, so setting " a.txt " over "a.txt" raises the event
				// although the stored value stays "a.txt".
				if (_storagePath != value)
				{
					if (value != null)
					{
						_storagePath = value.Trim();
					}
					else
					{
						// Null is stored as empty, so the getter returns null only before the
						// first assignment.
						_storagePath = string.Empty;
					}

					NotifyPropertyChanged("StoragePath");
				}
            }
        }

        #region INotifyPropertyChanged

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods")]
        /// <summary>
        /// An event that notifies clients that a property value has changed.
        /// </summary> 
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            var eventHandler = PropertyChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        internal static ObservableCollection<SaveDocumentItem> InitializeItems(IEnumerable<IReferencedFileProjectItem> items, IDocumentManager docManager)
        {
            ObservableCollection<SaveDocumentItem> collection = new ObservableCollection<SaveDocumentItem>();
            SaveDocumentItem item;
            foreach (var document in items)
            {
                item = new SaveDocumentItem();
                item.Document = document;
                // Every item must be an Envoy, or this cast throws InvalidCastException.
                Envoy documentAsEnvoy = (Envoy)document;
                item.FileFilter = docManager.GetDocumentTypeFilenameFilter(
                    documentAsEnvoy.DocumentTypeIdentifier,
                    documentAsEnvoy.OverridingModelDefinitionType);
                item.StoragePath = document.StoragePath;

                // Fallback to document name if StoragePath isn't set in the XML file
                if (string.IsNullOrEmpty(item.StoragePath))
                {
                    // Also covers a path of only spaces, which trimming has turned into an empty
                    // string.
                    item.StoragePath = document.Name;
                }

                // Items keep the order of the input sequence.
                collection.Add(item);
            }
            return collection;
        }
    }
}
