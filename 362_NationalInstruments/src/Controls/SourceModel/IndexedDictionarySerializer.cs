/*
 * Serializes IndexedDictionary<T> property values held in a ValueExpression to and from one string
 * attribute, using IndexedDictionaryConverter<T> in both directions. Generate writes nothing when
 * there is no data or the converted string is empty, while TryParse always wraps the converter's
 * result and reports success. AreEqual judges two values equal when their converted strings match.
 * A new converter is created on each call.
 */
using NationalInstruments.Controls.Converters;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary> Property serializer for IndexedDictionary properties</summary>
    public sealed class IndexedDictionarySerializer<T> : BasePropertySerializer
    {
        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            // Anything that is not a ValueExpression, as well as one whose CurrentValue is null,
            // yields null here.
            object data = (value as ValueExpression)?.CurrentValue;
            // Empty string reresents a Null dictionary.
            if (data == null)
                return;
            var converter = new IndexedDictionaryConverter<T>();
            string attribute = converter.ConvertToString(data);
            // An empty conversion result is skipped as well, so Generate never writes an empty
            // attribute.
            if (!string.IsNullOrEmpty(attribute))
                generator.WriteValue(attribute);
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            var converter = new IndexedDictionaryConverter<T>();
            string attribute = parser.PropertyValue;
            // There is no failure path: the parsed result is always wrapped and true is returned.
            value = new ValueExpression(converter.ConvertFromString(attribute));
            return true;
        }

        /// <inheritdoc />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Only the front panel namespace at VersionZero is declared parsable.
                yield return new ParsableNamespaceVersionCompatibility(FrontPanelNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }

        /// <inheritdoc />
        public override bool AreEqual(object sourceValue, object targetValue)
        {
            // Reference equality also covers both arguments being null.
            if (sourceValue == targetValue)
                return true;
            var data = (sourceValue as ValueExpression)?.CurrentValue;
            var targetData = (targetValue as ValueExpression)?.CurrentValue;
            // For example, two ValueExpressions whose CurrentValue is null count as equal, as do a
            // null argument and an expression holding null.
            if (data == null && targetData == null)
                return true;
            if(data != null && targetData != null)
            {
                var converter = new IndexedDictionaryConverter<T>();
                // Equality rests on the converter's text form, so two dictionaries are equal
                // exactly when they serialize to identical strings.
                return converter.ConvertToString(data) == converter.ConvertToString(targetData);
            }
            // When only one side has data, the values count as different
            // unless they passed the reference check above.
            return false;
        }
    }
}
