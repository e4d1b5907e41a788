/*
 * Decides whether a binding-keyword list property counts as set, and adds the owning envoy's
 * keywords when parsing for an in-place copy. IsSet returns false when both the current and
 * default values are null or empty. Otherwise it defers to the base serializer. TryParse parses
 * through the base first. If the parse is for an in-place copy and the owner is an Envoy, it
 * appends that envoy's keywords.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Special case serializer for a BindingKeyword enumerable that needs to know about 
    /// keywords injected by an envoy on the owner.
    /// </summary>
    public sealed class EnumerableEnvoyKeywordCheckBindingKeywordsSerializer<T> : EnumerableSerializer<T>
    {
        /// <summary>
        /// Creates a new instance of the EnumerableEnvoyKeywordCheckBindingKeywordsSerializer class.
        /// </summary>
        public EnumerableEnvoyKeywordCheckBindingKeywordsSerializer(SerializeFunction<T> serializeElementFunction,
            TryDeserializeFunction<T> deserializeElementFunction)
            : base(serializeElementFunction, deserializeElementFunction)
        {
        }

        /// <inheritdoc/>
        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue,
            object defaultValue)
        {
            // Should be an IEnumerable<BindingKeyword> type
            IEnumerable<BindingKeyword> currentValues = currentValue as IEnumerable<BindingKeyword>;
            IEnumerable<BindingKeyword> defaultValues = defaultValue as IEnumerable<BindingKeyword>;

            // An empty current list with a non-empty default does not return false here; that case
            // is left to the base comparison.
            if (currentValues == null || currentValues.IsEmpty())
            {
                if (defaultValues == null || defaultValues.IsEmpty())
                {
                    return false;
                }
            }

            return base.IsSet(symbol, element, currentValue, defaultValue);
        }

        /// <inheritdoc/>
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            bool returnValue = base.TryParse(symbol, parser, out value);

            if (parser.ParseReason == ParseReason.InPlaceCopy)
            {
                Envoy envoy = parser.Owner as Envoy;
                IEnumerable<BindingKeyword> keywords = value
                    as IEnumerable<BindingKeyword>;
                if (envoy != null && keywords != null)
                {
                    // ToList stores a concrete list instead of a deferred query, and duplicates
                    // are kept. For example, parsed [a] plus envoy keywords [a, b] gives [a, a,
                    // b].
                    value = keywords.Concat(envoy.GetEnvoyKeywords()).ToList();
                }
            }

            // The base parse result is returned, whatever keywords were appended.
            return returnValue;
        }
    }
}
