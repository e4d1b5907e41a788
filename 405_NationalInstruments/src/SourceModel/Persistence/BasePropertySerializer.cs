using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// The base of the property serializers of model elements: values are written with their string form, compared
    /// with Equals and shared when copied.
    /// </summary>
    public class BasePropertySerializer : IElementPropertySerializer
    {
        /// <inheritdoc />
        public virtual IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
            => Enumerable.Empty<ParsableNamespaceVersionCompatibility>();

        /// <inheritdoc />
        public virtual void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            generator.WriteValue(value?.ToString() ?? string.Empty);
        }

        /// <inheritdoc />
        public virtual bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            value = parser.PropertyValue;
            return value != null;
        }

        /// <inheritdoc />
        public virtual bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            return !Equals(currentValue, defaultValue);
        }

        /// <inheritdoc />
        public virtual bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            copiedValue = null;
            return false;
        }

        /// <inheritdoc />
        /// <summary>
        /// Gets whether two values of a property are the same value (models that differ only by such values do not
        /// differ); by default, when they are equal.
        /// </summary>
        /// <param name="sourceValue">One value.</param>
        /// <param name="targetValue">The other value.</param>
        /// <returns>Whether they are the same.</returns>
        public virtual bool AreEqual(object sourceValue, object targetValue)
        {
            return Equals(sourceValue, targetValue);
        }

        void IPropertySerializer.Generate(SerializablePropertySymbol symbol, IPropertyGenerator generator, object value)
        {
            Generate(symbol, (IElementPropertyGenerator)generator, value);
        }

        /// <inheritdoc />
        bool IPropertySerializer.TryParse(SerializablePropertySymbol symbol, IPropertyParser parser, out object value)
        {
            return TryParse(symbol, (IElementPropertyParser)parser, out value);
        }

        /// <inheritdoc />
        bool IPropertySerializer.IsSet(SerializablePropertySymbol symbol, IParsable parsable, object currentValue, object defaultValue)
        {
            return IsSet(symbol, parsable as Element, currentValue, defaultValue);
        }
    }
}
