using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Special case serializer for a BindingKeyword enumerable that needs to know about 
    /// keywords injected by an envoy on the owner.
    /// </summary>
    public sealed class EnumerableEnvoyKeywordCheckAddKeywordsSerializer<T> : EnumerableSerializer<T>
    {
        /// <summary>
        /// Creates a new instance of the EnumerableEnvoyKeywordCheckAddKeywordsSerializer class.
        /// </summary>
        public EnumerableEnvoyKeywordCheckAddKeywordsSerializer(SerializeFunction<T> serializeElementFunction,
            TryDeserializeFunction<T> deserializeElementFunction)
            : base(serializeElementFunction, deserializeElementFunction)
        {
        }

        /// <inheritdoc/>
        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue,
            object defaultValue)
        {
            // For a scoping envoy the decision rests only on its own add-keywords, ignoring
            // current and default values entirely.
            ServiceScopingEnvoy scopingEnvoy = element as ServiceScopingEnvoy;
            if (scopingEnvoy != null)
            {
                // A null or empty add-keyword collection means nothing is written for this
                // property.
                return scopingEnvoy.ScopingAddKeywords != null
                    && scopingEnvoy.ScopingAddKeywords.Any();
            }

            // Non-scoping elements fall back to the normal current-versus-default check.
            return base.IsSet(symbol, element, currentValue, defaultValue);
        }
    }
}
