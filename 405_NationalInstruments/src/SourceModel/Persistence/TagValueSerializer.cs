using System.Globalization;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.RuntimeSerialization;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Written new (309's instance data entries name it as PropertySerializers.TagValueSerializer): writes a plain value
    /// in the tagged form of the property expressions, "[tag]text" ("[float]12.5", "[null]"), through the type converter
    /// the composition host exports for the value's type, and reads it back as the value itself.
    /// </summary>
    public class TagValueSerializer : PropertyExpressionSerializer
    {
        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            if (value == null)
            {
                generator.WriteValue(FormatValue(NullTag, string.Empty));
                return;
            }
            var converter = generator.Owner?.Host?.GetSharedExportedValueOrDefault<TagValueConverterImports>()?.FindTypeConverter(value);
            if (converter != null)
            {
                generator.WriteValue(FormatValue(converter.Metadata.ConvertedTypeTag, converter.Value.ConvertToString(null, CultureInfo.InvariantCulture, value)));
            }
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            value = null;
            if (!TrySplitTag(parser.PropertyValue, out var tag, out var text))
            {
                return false;
            }
            if (tag == NullTag)
            {
                return true;
            }
            var converter = parser.Host?.GetSharedExportedValueOrDefault<TagValueConverterImports>()?.FindTypeConverter(tag);
            if (converter == null)
            {
                return false;
            }
            value = converter.Value.ConvertFromString(null, CultureInfo.InvariantCulture, text);
            return true;
        }
    }
}
