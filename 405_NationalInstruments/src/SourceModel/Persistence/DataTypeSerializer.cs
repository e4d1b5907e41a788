using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// The serializer of data types: the name under which its post-parse fixups are registered, so that other fixups
    /// can be ordered after them (<see cref="IFixupRegistrar.AddPostParseFixupOrder"/>). As a property serializer it writes
    /// and reads a data type as <see cref="PropertySerializers.DataTypeSerializer"/> does; model-specific serializers (351's
    /// case structure selector type) derive from it.
    /// </summary>
    public class DataTypeSerializer : BasePropertySerializer
    {
        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            PropertySerializers.DataTypeSerializer.Generate(symbol, generator, value);
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            return PropertySerializers.DataTypeSerializer.TryParse(symbol, parser, out value);
        }

        /// <summary>The name of the data type fixups.</summary>
        public const string DataTypeSerializerPostParseFixupName = "DataTypeSerializerPostParseFixup";
    }
}
