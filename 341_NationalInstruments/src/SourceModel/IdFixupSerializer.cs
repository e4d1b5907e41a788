/*
 * Saves a ContentId property as its string form, and on load sets the property through a
 * post-parse fixup instead of returning the parsed id directly. TryParse wraps the parsed id in an
 * IdContainer, hands that container to the parser's identifier fixup only when creating a copy,
 * and always registers a post-parse fixup. The fixup reads container.Identifier when it runs, so
 * the identifier held then is what gets stored.
 */
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    internal sealed class IdFixupSerializer : BaseSystemModelPropertySerializer
    {
        public const string IdFixupSerializerFixupName = @"IdFixupSerializerFixup";
        private static readonly IdFixupSerializer _instance = new IdFixupSerializer();

        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            // The cast throws if the value is not a ContentId.
            generator.WriteValue(((ContentId)value).IdToString());
        }

        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            // The returned value is only EmptyId. The real id reaches the element later through
            // the fixup, and parsing always reports success.
            value = ContentId.EmptyId;
            var container = new IdContainer(ContentId.Parse(parser.PropertyValue));

            // Referenced content could be deleted, so ignore them during undo/redo.
            if (parser.ParseReason == ParseReason.CreateCopy)
                parser.RegisterIdentifierFixup(container);

            RegisterPostParseFixup(symbol, parser, container);

            return true;
        }

        public static IdFixupSerializer Instance => _instance;

        private static void FixupIdReference(Element owner, ContentId id, DynamicProperties.PropertySymbol symbol, IElementServices services)
        {
            owner.SetPropertyValue(symbol, id);
        }

        private void RegisterPostParseFixup(SerializablePropertySymbol symbol, IElementPropertyParser parser, IdContainer container)
        {
            // The lambda captures the container and reads its Identifier at fixup time, not at
            // registration.
            parser.RegisterPostParseFixup((element, services) =>
                FixupIdReference(element, container.Identifier, symbol, services),
                IdFixupSerializerFixupName);
        }

        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            // A property counts as set whenever it differs from EmptyId, whatever defaultValue is.
            return (ContentId)currentValue != ContentId.EmptyId;
        }

        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            // Returning false tells callers this serializer does not deep copy, and copiedValue
            // stays null.
            copiedValue = null;

            // We don't claim to be able to deep copy ID properties.
            return false;
        }
    }
}
