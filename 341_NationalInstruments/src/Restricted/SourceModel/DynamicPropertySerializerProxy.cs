using System;
using System.Collections;
using System.Diagnostics;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using static NationalInstruments.SourceModel.Persistence.PropertySerializers;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Property serializer proxy that handles dynamic properties.
    /// </summary>
    internal class DynamicPropertySerializerProxy : BaseSystemModelPropertySerializer
    {
        /// <summary>
        /// All parsing, set-checks and deep copies are delegated here unchanged; only Generate adds
        /// behaviour.
        /// </summary>
        private IElementPropertySerializer _underlyingSerializer;
        /// <summary>
        /// Used only by AreEqual, in place of the underlying serializer's comparison.
        /// </summary>
        private IEqualityComparer _equalityComparer;

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicPropertySerializerProxy"/> class.
        /// </summary>
        /// <param name="underlyingSerializer">The underlying static property serializer.</param>
        /// <param name="equalityComparer">
        ///     The equality comparer used to determine whether two property values are the same.
        /// </param>
        public DynamicPropertySerializerProxy(IElementPropertySerializer underlyingSerializer, IEqualityComparer equalityComparer)
        {
            _underlyingSerializer = underlyingSerializer;
            _equalityComparer = equalityComparer;
        }

        /// <summary>
        /// This method will generate the given value according to the rules for this serializer.
        /// </summary>
        /// <param name="symbol">
        ///     The symbol that identifies this property.
        /// </param>
        /// <param name="generator">
        ///     The generator that this value should be generated into. Callers read the
        ///     <see cref="NationalInstruments.SourceModel.Persistence.IElementPropertyGenerator.Generator"/> property on this object to determine
        ///     how to generate their value into the generator.
        /// </param>
        /// <param name="value">
        ///     The value to generate.
        /// </param>
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            // Non-copyable dynamic properties are written through the null serializer only when
            // copying; every other generation reason passes through unchanged.
            if (generator.Generator.GenerationReason == GenerationReason.Copy)
            {
                if (symbol is DynamicPropertySymbol dynamicPropertySymbol && !dynamicPropertySymbol.GetIsCopyable(generator.Owner))
                {
                    // Don't copy non-copyable properties
                    NullSerializer.Generate(symbol, generator, value);
                    return;
                }
            }
     
            _underlyingSerializer.Generate(symbol, generator, value);
        }

        /// <summary>
        /// Using the provided parser, try to parse a value from XML.
        /// </summary>
        /// <param name="symbol">
        ///     The property symbol for the property being parsed.
        /// </param>
        /// <param name="parser">
        ///     The parser to use to read the value from the underlying XML.
        /// </param>
        /// <param name="value">
        ///     The value that is parsed from the underlying XML. If the parse is successful, this
        ///     will be <c>true</c> and the value will contain the parsed value. If the parse is
        ///     unsuccessful, this will be <c>false</c> and the return value from this function
        ///     will be a <c>System.Exception</c> instance indicating the parse failure.
        /// </param>
        /// <returns>
        ///     <c>true</c> if the parse was successful, <c>false</c> otherwise. If parse was
        ///     unsuccessful, the parsed value will be a <c>System.Exception</c> instance
        ///     indicating failure.
        /// </returns>
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            return _underlyingSerializer.TryParse(symbol, parser, out value);
        }

        /// <summary>
        /// Given the provided parameters, return whether this setting is actually set for the
        /// provided span. If this returns false, the <see cref="Generate"/> and
        /// <see cref="TryDeepCopy"/> methods will not be invoked.
        /// </summary>
        /// <param name="symbol">
        ///     The symbol that identifies this property.
        /// </param>
        /// <param name="element">
        ///     The owning element of this setting.
        /// </param>
        /// <param name="currentValue">
        ///     The current value in the provided element.
        /// </param>
        /// <param name="defaultValue">
        ///     The default value of this property.
        /// </param>
        /// <returns>
        ///     <c>true</c> if this setting is actually set.
        /// </returns>
        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            return _underlyingSerializer.IsSet(symbol, element, currentValue, defaultValue);
        }

        /// <summary>
        /// Perform a deep copy of the underlying value.
        /// </summary>
        /// <param name="symbol">
        ///     The symbol that identifies this property.
        /// </param>
        /// <param name="owner">
        ///     The owner of the serialized property.
        /// </param>
        /// <param name="copiedValue">
        ///     The deep copy of the underlying value, or <c>null</c> if the serializer doesn't support deep copy.
        /// </param>
        /// <returns>
        ///     <c>True</c> if the value was deep copied, <c>false</c> otherwise.
        /// </returns>
        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            // We assume the storage for this type of property is var
            Debug.Assert(symbol.MetadataFlags.UnderlyingStorage() == StorageStatus.Var);
            // Copying is handed straight to the underlying serializer, so copyability is enforced
            // only in Generate.
            return _underlyingSerializer.TryDeepCopy(symbol, owner, out copiedValue);
        }

        /// <summary>
        /// Given two values, return the comparison result (equal/unequal).
        /// </summary>
        /// <param name="sourceValue">
        ///     The first property value to compare.
        /// </param>
        /// <param name="targetValue">
        ///     The second property value to compare.
        /// </param>
        /// <returns>
        ///     <c>true</c> if sourceValue equals targetValue, <c>false</c> otherwise.
        /// </returns>
        public override bool AreEqual(object sourceValue, object targetValue)
        {
            return _equalityComparer.Equals(sourceValue, targetValue);
        }
    }
}
