using System;
using System.Collections.Generic;

using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// The index plugin for document content 
    /// </summary>
    public class DocumentObjectIndexer : DocumentIndexer
    {
        /// <summary>
        /// The search category to generate the index data
        /// </summary>
        protected override SearchStyleTypes SearchStyleTypes
        {
            get { return SearchStyleTypes.Object; }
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
            // The same groupId is added twice below, so this document carries two identical
            // groupId fields.
            string groupId = SearchProjectHelper.GetEncodedAbsoluteName(envoy);
            string documentationId = envoy.Documentation.InstanceName;

            // Data indexed for the link, so that we know where to go.
            // This cannot be the environment object as we serialize this into HTML
            // so it has to be some string representation.

            // Data displayed for the index entry
            string displayName = editorRootDisplayName + " " + GetElementName(element);

            // Data that we queried against. Also opaque
            string queryId = element.Identifier.ToParsableString();

            var indexDoc = new NationalInstruments.Search.IndexDoc(displayName, queryId);
            indexDoc.Add(new NationalInstruments.Search.IndexField("groupId", groupId));
            indexDoc.Add(new NationalInstruments.Search.IndexField("categoryTitle", documentationId));
            // The search type goes into content_exactmatch so object searches match whole type
            // names only, not substrings.
            indexDoc.Add(new NationalInstruments.Search.IndexField("content_exactmatch", global::NationalInstruments.SourceModel.SearchableHelper.GetSearchType(element)));
            indexDoc.Add(new NationalInstruments.Search.IndexField(NationalInstruments.Search.FieldName.ElementType, global::NationalInstruments.SourceModel.SearchableHelper.GetElementType(element)));
            indexDoc.Add(new NationalInstruments.Search.IndexField(NationalInstruments.Search.FieldName.SearchType, global::NationalInstruments.SourceModel.SearchableHelper.GetSearchType(element)));
            indexDoc.Add(new NationalInstruments.Search.IndexField(NationalInstruments.Search.FieldName.ObjectName, element.Documentation.Name));
            // HasIcon is a marker field whose value is its own name. Only its presence matters;
            // the icon itself is not stored.
            if (global::NationalInstruments.SourceModel.SearchableHelper.GetIcon(element)!=null)
            {
                indexDoc.Add(new NationalInstruments.Search.IndexField(NationalInstruments.Search.FieldName.HasIcon, NationalInstruments.Search.FieldName.HasIcon));
            }
            indexDoc.Add(new NationalInstruments.Search.IndexField("groupId", groupId));

            // Exactly one document is yielded per element; there is no filter split here.
            yield return indexDoc;
        }
    }
}
