/*
 * Serializes collections of system model content as lists of escaped identifiers. When writing,
 * each item becomes its escaped identifier. When reading, the comma-separated list is split and
 * unescaped, and each entry is resolved first as a catalog reference, then through the base
 * SourceModel resolution. A pretty-print parse skips reading the text and returns the owner's
 * current value.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Serializer for SystemModelContent types, capable of parsing both ContentReference format and escaped MAL path format.
    /// </summary>
    internal class BaseSystemModelCollectionSerializer<T> : BaseContentCollectionSerializer<T> where T : SystemModelContent
    {
        public BaseSystemModelCollectionSerializer(CreateNewCollectionInstance<T> createDelegate, AutomaticallyRemoveItems<T> autoRemoveDelegate)
          : base(createDelegate, autoRemoveDelegate)
        { }

        protected override string GenerateIdentifier(Content content, IElementPropertyGenerator generator)
        {
            // The cast throws for content that isn't an ISystemModelContent; the helper uses the
            // nearest serialization root's identifier, or otherwise the escaped text form of the
            // content's id.
            return ContentReferenceHelpers.GetEscapedContentIdentifier((ISystemModelContent)content, generator);
        }

        protected override bool TryResolveIdentifier(string id, IElementPropertyParser parser, out IContentReferenceResolver resolver)
        {
            // Before deferring to the SourceModel implementation try to resolve the identifier as a catalog reference.
            if (CatalogReferenceResolver.TryCreate(parser.Host, id, out resolver))
            {
                return true;
            }
            return base.TryResolveIdentifier(id, parser, out resolver);
        }

        protected override IEnumerable<string> SplitStringIntoList(string serializedList, IElementPropertyParser parser)
        {
            // Splits only on commas not preceded by a backslash, trims, drops empty entries and
            // then unescapes, so "a\,b, ,c" yields "a,b" and "c".
            return ContentReferenceHelpers.ParseAndUnescapeCommaSeparatedList(serializedList, parser);
        }

        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            // The value already on the owner is returned as is, so the serialized text is not
            // parsed again.
            if (parser.ParseReason == ParseReason.PrettyPrint)
            {
                value = parser.Owner.GetPropertyValue(symbol);
                return true;
            }
            return base.TryParse(symbol, parser, out value);
        }
    }
}
