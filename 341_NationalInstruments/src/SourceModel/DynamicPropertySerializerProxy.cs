/*
 * Wraps another property serializer so that copies leave out dynamic properties that are not
 * copyable for their owner. Parsing, set checks and deep copies pass straight through, and
 * equality uses the comparer given at construction.
 */
using System.Collections;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    internal sealed class DynamicPropertySerializerProxy : BaseSystemModelPropertySerializer
    {
        private readonly IElementPropertySerializer _underlyingSerializer;
        private readonly IEqualityComparer _equalityComparer;

        public DynamicPropertySerializerProxy(IElementPropertySerializer underlyingSerializer, IEqualityComparer equalityComparer)
        {
            _underlyingSerializer = underlyingSerializer;
            _equalityComparer = equalityComparer;
        }

        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            // The null serializer is used only during copy generation, and only for dynamic
            // property symbols whose GetIsCopyable is false for the owner; every other case goes
            // to the underlying serializer.
            if (generator.Generator.GenerationReason == GenerationReason.Copy
                && symbol is DynamicPropertySymbol dynamicPropertySymbol
                && !dynamicPropertySymbol.GetIsCopyable(generator.Owner))
            {
                PropertySerializers.NullSerializer.Generate(symbol, generator, value);
            }
            else
            {
                _underlyingSerializer.Generate(symbol, generator, value);
            }
        }

        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            return _underlyingSerializer.TryParse(symbol, parser, out value);
        }

        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            return _underlyingSerializer.IsSet(symbol, element, currentValue, defaultValue);
        }

        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            return _underlyingSerializer.TryDeepCopy(symbol, owner, out copiedValue);
        }

        public override bool AreEqual(object sourceValue, object targetValue)
        {
            // The supplied comparer decides equality, not the underlying serializer.
            return _equalityComparer.Equals(sourceValue, targetValue);
        }
    }
}
