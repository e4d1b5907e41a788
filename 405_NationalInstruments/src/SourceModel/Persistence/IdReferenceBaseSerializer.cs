using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

// Written new from its callers (341's mapping and system diagram id reference serializers derive from it and resolve
// the reference in their post-parse fixups): no part holds it.
namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Serializes a property whose value is another content of the file by that content's identifier. Reading it back
    /// leaves the property unset and hands the identifier to <see cref="RegisterPostParseFixup"/>, whose fixup finds
    /// the content once the whole file is read.
    /// </summary>
    public abstract class IdReferenceBaseSerializer : BasePropertySerializer
    {
        private static readonly IdSerializer _idSerializer = new IdSerializer();

        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            _idSerializer.Generate(symbol, generator, ((Content)value).Identifier);
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            value = null;
            if (!_idSerializer.TryParse(symbol, parser, out var id))
            {
                return false;
            }
            var idContainer = new IdContainer((ContentId)id);
            // A merge gives the merged contents new identifiers: the reference follows its content's.
            if (parser.ParseReason == ParseReason.Merge)
            {
                parser.FixupRegistrar.RegisterIdentifierFixup(idContainer);
            }
            RegisterPostParseFixup(symbol, parser, idContainer);
            return true;
        }

        /// <inheritdoc />
        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            return currentValue is Content && !ReferenceEquals(currentValue, defaultValue);
        }

        /// <inheritdoc />
        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            copiedValue = owner.GetPropertyValue(symbol);
            return true;
        }

        /// <summary>
        /// Registers the fixup that sets the property to the content with the identifier read.
        /// </summary>
        /// <param name="symbol">The property.</param>
        /// <param name="parser">The parser reading the property.</param>
        /// <param name="idContainer">The identifier read (updated if a merge gives the content a new one).</param>
        public abstract void RegisterPostParseFixup(SerializablePropertySymbol symbol, IElementPropertyParser parser, IdContainer idContainer);
    }
}
