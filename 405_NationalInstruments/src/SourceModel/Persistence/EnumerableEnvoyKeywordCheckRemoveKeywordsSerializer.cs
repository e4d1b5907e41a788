using System;
using System.Collections.Immutable;
using System.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Provides an <see cref="EnumerableSerializer{T}"/>
    /// that can serialize and deserialize enumerable values.
    /// This class provides primitive operations that simplify the implementation of custom serialization of collections.
    /// </summary>
    /// <typeparam name="T">The property value type.</typeparam>
    public sealed class EnumerableEnvoyKeywordCheckRemoveKeywordsSerializer<T> : EnumerableSerializer<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnumerableEnvoyKeywordCheckRemoveKeywordsSerializer{T}"/> class.
        /// </summary>
        /// <param name="serializeElementFunction">An inline function that serializes a given element.</param>
        /// <param name="deserializeElementFunction">An inline function that deserializes an element stored in the <see cref="ByteVectorBuilder"/>.</param>
        public EnumerableEnvoyKeywordCheckRemoveKeywordsSerializer(SerializeFunction<T> serializeElementFunction, TryDeserializeFunction<T> deserializeElementFunction) : base (serializeElementFunction,deserializeElementFunction)
        {}

        /// <summary>
        /// For a ServiceScopingEnvoy, whether the value is saved depends only on its
        /// ScopingRemoveKeywords list, not on the current or default value passed in.
        /// </summary>
        public override Boolean IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            if (element is Restricted.SourceModel.Envoys.ServiceScopingEnvoy serviceScopingEnvoy)
            {
                // A null or empty keyword list counts as not set, so nothing is written for it.
                return serviceScopingEnvoy.ScopingRemoveKeywords != null && serviceScopingEnvoy.ScopingRemoveKeywords.Any();
            }

            // Every other element falls back to the base rule.
            return base.IsSet(symbol, element, currentValue, defaultValue);
        }
    }
}
