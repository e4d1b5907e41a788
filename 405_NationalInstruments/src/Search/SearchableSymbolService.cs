using System.ComponentModel;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Search
{
    // Written new (declared in no part): the service that marks a property symbol as searchable content. The model
    // types (309, 341, 267) attach one to their text symbols with WithExportedService/AttachExportedService; the find
    // settings (334) take them all through PropertySymbolServiceFactory<,>.GetServices.

    /// <summary>Marks a property symbol's text as searchable content of the given name.</summary>
    public class SearchableSymbolService : PropertySymbolServiceFactory<SearchableSymbolService, SearchableSymbolService>, ISearchableSymbolContent
    {
        private bool _isSymbolSearchEnabled = true;

        /// <summary>Initializes a new instance of the <see cref="SearchableSymbolService"/> class.</summary>
        /// <param name="contentName">The name shown for the content.</param>
        public SearchableSymbolService(string contentName)
        {
            ContentName = contentName;
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <inheritdoc />
        public string ContentName { get; }

        /// <inheritdoc />
        public bool IsSymbolSearchEnabled
        {
            get { return _isSymbolSearchEnabled; }
            set
            {
                if (_isSymbolSearchEnabled != value)
                {
                    _isSymbolSearchEnabled = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSymbolSearchEnabled)));
                }
            }
        }

        /// <summary>Each instance is the service of the one symbol it is attached to.</summary>
        protected override SearchableSymbolService CreateService(PropertySymbol symbol, PropertySymbolMetadata metadata)
        {
            return this;
        }
    }
}
