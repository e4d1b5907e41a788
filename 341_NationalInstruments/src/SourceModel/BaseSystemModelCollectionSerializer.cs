/*
 * Specializes the base content collection serializer for system model content. It changes how
 * identifiers are written, split and resolved, and keeps the base class's T:/F: prefix handling
 * and its post-parse fixup.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    internal sealed class BaseSystemModelCollectionSerializer<T> : BaseContentCollectionSerializer<T>
        where T : SystemModelContent
    {
        public BaseSystemModelCollectionSerializer(CreateNewCollectionInstance<T> createDelegate, AutomaticallyRemoveItems<T> autoRemoveDelegate)
            : base(createDelegate, autoRemoveDelegate)
        {
        }

        protected override string GenerateIdentifier(Content content, IElementPropertyGenerator generator)
        {
            // The cast to T expects every item in the collection to be a T.
            return ContentReferenceHelpers.GetEscapedContentIdentifier((T)content, generator);
        }

        protected override bool TryResolveIdentifier(string id, IElementPropertyParser parser, out IContentReferenceResolver resolver)
        {
            // A catalog reference is tried first; only when CatalogReferenceResolver cannot create
            // one does the id fall back to the base identifier resolver.
            if (CatalogReferenceResolver.TryCreate(parser.Host, id, out resolver))
            {
                return true;
            }
            return base.TryResolveIdentifier(id, parser, out resolver);
        }

        protected override IEnumerable<string> SplitStringIntoList(string serializedList, IElementPropertyParser parser)
        {
            // Uses the escape-aware splitter so that it reads back the escaped identifiers written
            // by GenerateIdentifier.
            return ContentReferenceHelpers.ParseAndUnescapeCommaSeparatedList(serializedList, parser);
        }
    }
}
