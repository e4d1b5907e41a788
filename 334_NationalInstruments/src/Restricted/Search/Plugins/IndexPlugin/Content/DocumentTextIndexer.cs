using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// The index plugin for document content 
    /// </summary>
    public class DocumentTextIndexer : DocumentIndexer
    {
        /// <summary>
        /// The search category to generate the index data
        /// </summary>
        protected override SearchStyleTypes SearchStyleTypes
        {
            get { return SearchStyleTypes.Text; }
        }
        
        /// <summary>
        /// The index generator for each searchable element type
        /// </summary>
        /// <param name="element"></param>
        /// <param name="envoy"></param>
        /// <param name="editorRootDisplayName"></param>
        /// <returns></returns>
        protected override IEnumerable<NationalInstruments.Search.IndexDoc> ElementIndexer(global::NationalInstruments.SourceModel.Content element, Envoy envoy, string editorRootDisplayName)
        {
            // Go through all the searchable properties of the element
            
            IEnumerable<SearchableProperty> defaultSearchableProperties = global::NationalInstruments.SourceModel.SearchableHelper.GetSearchableProperties(element).Where(property => string.IsNullOrEmpty(property.FilterName));
            // The unfiltered document is always yielded first, even when the element has no
            // unfiltered searchable properties; it then carries only the link and display fields.
            var indexDocument = CreateIndexDocumentForElementWithSearchableProperties(element, envoy, editorRootDisplayName, defaultSearchableProperties);
            
            yield return indexDocument;

            // If there is filtering name i.e for symbols create only filtered index documents,
            //since in non filtered index document you will have the display name without the filter name
            foreach (SearchableProperty searchableProperty in global::NationalInstruments.SourceModel.SearchableHelper.GetSearchableProperties(element).Where(property => !string.IsNullOrEmpty(property.FilterName)))
            {
                // Each filtered property gets its own document so that the Filter field below
                // applies to that one text only. An element with three filtered properties yields
                // four documents in all.
                indexDocument = CreateIndexDocumentForElementWithSearchableProperties(element, envoy, editorRootDisplayName, new List<SearchableProperty> { searchableProperty });
                // Add filter data for this element -- used for populating the search filter controls.
                indexDocument.Add(new NationalInstruments.Search.IndexField(NationalInstruments.Search.FieldName.Filter, searchableProperty.FilterName));
                // Because this is an iterator, nothing runs until the caller enumerates, and the
                // searchable properties are queried once per enumeration.
                yield return indexDocument;
            }
        }

        /// <summary>
        /// Create the index document from the element
        /// </summary>
        /// <param name="element"></param>
        /// <param name="envoy"></param>
        /// <param name="editorRootDisplayName"></param>
        /// <param name="searchableProperties"></param>
        /// <returns></returns>
        private NationalInstruments.Search.IndexDoc CreateIndexDocumentForElementWithSearchableProperties(global::NationalInstruments.SourceModel.Content element,
            Envoy envoy, string editorRootDisplayName, IEnumerable<SearchableProperty> searchableProperties)
        {
            // Used as the category title, so all elements from the same envoy group under one
            // heading.
            string documentationId = envoy.Documentation.InstanceName;

            // Data indexed for the link, so that we know where to go.
            // This cannot be the environment object as we serialize this into HTML
            // so it has to be some string representation.

            string groupId = SearchProjectHelper.GetEncodedAbsoluteName(envoy);

            // Data displayed for the index entry
            string displayName = string.IsNullOrEmpty(editorRootDisplayName) ? GetElementName(element) :
                editorRootDisplayName + " " + GetElementName(element);

            // Data that we queried against. Also opaque

            string queryId = element.Identifier.ToParsableString();

            var indexDoc = new NationalInstruments.Search.IndexDoc(displayName, queryId);
            indexDoc.Add(new NationalInstruments.Search.IndexField("groupId", groupId));
            indexDoc.Add(new NationalInstruments.Search.IndexField("categoryTitle", documentationId));

            // The full display name is optional. It is added only when present, so consumers must
            // handle its absence.
            string fullDisplayName = global::NationalInstruments.SourceModel.SearchableHelper.GetFullDisplayName(element);
            if (!string.IsNullOrEmpty(fullDisplayName))
            {
                indexDoc.Add(new NationalInstruments.Search.IndexField("resultFullDisplayName", fullDisplayName));
            }

            indexDoc.Add(new NationalInstruments.Search.IndexField("categoryFullDisplayName", envoy.MakeRelativeDependencyName().ToUserVisibleString()));

            foreach (var searchableProperty in searchableProperties)
            {
                // The same text is added under three field names so one value can be matched as a
                // substring, a full match or an exact match.
                indexDoc.Add(new NationalInstruments.Search.IndexField("content_substring", searchableProperty.Text));
                indexDoc.Add(new NationalInstruments.Search.IndexField("content_fullmatch", searchableProperty.Text));
                indexDoc.Add(new NationalInstruments.Search.IndexField("content_exactmatch", searchableProperty.Text));

                // Only properties attached to another search plugin get the symbol content field
                // and the plugin name.
                if (!string.IsNullOrEmpty(searchableProperty.AttachedSearchBaseName))
                {
                    indexDoc.Add(new NationalInstruments.Search.IndexField("contentsymbol_content", searchableProperty.Text));
                    indexDoc.Add(new NationalInstruments.Search.IndexField(NationalInstruments.Search.FieldName.AttachedPlugin, searchableProperty.AttachedSearchBaseName));
                }
            }

            return indexDoc;
        }
    }
}
