using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    // Written new (309's property nodes write their sub-items with it, PropertySerializers.NullDifferentiatingStringSerializer):
    // no part holds it.

    /// <summary>
    /// Serializes a string property whose null value means something other than its empty value: a null string is not
    /// written at all (so it reads back as the property's null default), an empty string is written empty and reads back
    /// empty.
    /// </summary>
    public sealed class NullDifferentiatingStringSerializer : BasePropertySerializer
    {
        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            if (value is string text)
            {
                generator.WriteValue(text);
            }
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            value = parser.PropertyValue;
            return value != null;
        }

        /// <inheritdoc />
        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            return !Equals(currentValue, defaultValue);
        }

        /// <inheritdoc />
        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            // Strings are immutable: the copy shares the value.
            copiedValue = owner.GetPropertyValue(symbol);
            return true;
        }
    }
}
