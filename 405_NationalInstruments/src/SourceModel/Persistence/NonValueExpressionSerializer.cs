using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// The serializer of a model property whose immediate value is not saved (a cluster's or a waveform's data): the
    /// value is left out of the file, and only the property's non-value expressions (bindings) persist, through their
    /// own markup.
    /// </summary>
    public sealed class NonValueExpressionSerializer : BasePropertySerializer
    {
        /// <summary>The serializer's one instance.</summary>
        public static readonly NonValueExpressionSerializer StaticInstance = new NonValueExpressionSerializer();

        private NonValueExpressionSerializer()
        {
        }

        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            value = null;
            return false;
        }

        /// <inheritdoc />
        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            return false;
        }
    }
}
