/*
 * Writes a ContentId as its parsable string and reads it back through ContentId.TryParse after
 * trimming surrounding whitespace, so padded attribute text still parses.
 */
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Serializes content identifiers: written in their parsable form, read back as they stand.
    /// </summary>
    public class IdSerializer : BasePropertySerializer
    {
        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            generator.WriteValue(((ContentId)value).ToParsableString());
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            ContentId id;
            var parsed = ContentId.TryParse(parser.PropertyValue?.Trim(), out id);
            // The out value is set even when parsing fails, holding whatever TryParse left in id.
            value = id;
            return parsed;
        }

        /// <inheritdoc />
        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            // The owner's identifier is returned as it stands, not duplicated.
            copiedValue = owner.GetPropertyValue(symbol);
            return true;
        }
    }
}
