using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Static class containing well-known SerializablePropertySerializers.
    /// </summary>
    public static class SystemDiagramPropertySerializers
    {
        // Cache for speed reasons.
        static readonly Dictionary<Type, IElementPropertySerializer> _serializerCache = new Dictionary<Type, IElementPropertySerializer>();

        /// <summary>
        /// Gets a SerializablePropertySerializer for a ReadOnlyList of Booleans.
        /// </summary>
        public static IElementPropertySerializer BooleanReadOnlyListSerializer { get; } = new ReadOnlyListPropertySerializer<bool>(value => value.ToString(CultureInfo.InvariantCulture), bool.TryParse);

        /// <summary>
        /// Gets a SerializablePropertySerializer for a ReadOnlyList of Integers.
        /// </summary>
        public static IElementPropertySerializer IntegerReadOnlyListSerializer { get; } = new ReadOnlyListPropertySerializer<int>(
            value => value.ToString(CultureInfo.InvariantCulture),
            (string representation, out int value) => int.TryParse(representation, NumberStyles.Integer, CultureInfo.InvariantCulture, out value));

        /// <summary>
        /// Gets a SerializablePropertySerializer for a ReadOnlyList of Doubles.
        /// </summary>
        public static IElementPropertySerializer DoubleReadOnlyListSerializer { get; } = new ReadOnlyListPropertySerializer<double>(
            value => value.ToString("R", CultureInfo.InvariantCulture),
            (string representation, out double value) => double.TryParse(representation, NumberStyles.Float, CultureInfo.InvariantCulture, out value));

        /// <summary>
        /// Gets a SerializablePropertySerializer for a ReadOnlyList of Strings.
        /// </summary>
        public static IElementPropertySerializer StringReadOnlyListSerializer { get; } = new StringReadOnlyListPropertySerializer();

        /// <summary>
        /// Gets a cached SerializablePropertySerializer for a ReadOnlyList of the specified enum, creating it on first use.
        /// </summary>
        public static IElementPropertySerializer CreateEnumReadOnlyListSerializer<TEnum>() where TEnum : struct
        {
            // Holds either the cached serializer or the one created inside the lock, so the return
            // after the lock always sees a non-null value.
            IElementPropertySerializer serializer;

            // ReSharper disable InconsistentlySynchronizedField
            lock (_serializerCache)
            {
                // Lookups and inserts both happen under the same lock, so two threads asking for
                // the same enum type at once end up sharing one cached instance rather than racing
                // on the dictionary.
                if (!_serializerCache.TryGetValue(typeof(TEnum), out serializer))
                {
                    // Elements are written with the enum's ToString and read back with
                    // Enum.TryParse, so a renamed enum member no longer parses when an older file
                    // is loaded.
                    serializer =
                        new ReadOnlyListPropertySerializer<TEnum>(
                            (TEnum value) => value.ToString(), Enum.TryParse);
                    _serializerCache[typeof(TEnum)] = serializer;
                }
            }

            // ReSharper restore InconsistentlySynchronizedField

            return serializer;
        }

        /// <summary>
        /// Wraps the base enumerable serializer so that a successful parse always yields a
        /// read-only list rather than whatever sequence the base produced.
        /// </summary>
        private sealed class ReadOnlyListPropertySerializer<T> : EnumerableSerializer<T>
        {
            public ReadOnlyListPropertySerializer(
                SerializeFunction<T> serializeElementFunction,
                TryDeserializeFunction<T> deserializeElementFunction)
                : base(serializeElementFunction, deserializeElementFunction)
            {
            }

            /// <summary>
            /// On failure the value from the base parse is passed through unchanged, so callers
            /// must check the return before using it.
            /// </summary>
            public override bool TryParse(
                DynamicProperties.SerializablePropertySymbol symbol,
                IElementPropertyParser parser,
                out object value)
            {
                // The cast below assumes the base parser produced a sequence of T whenever it
                // reports success.
                var success = base.TryParse(symbol, parser, out value);
                if (success)
                {
                    // convert the list to a read only list
                    value = ((IEnumerable<T>)value).ToList().AsReadOnly();
                }

                return success;
            }
        }

        /// <summary>
        /// String counterpart of the wrapper above, built as the string enumerable serializer is
        /// (PropertySerializers.StringEnumerableSerializer: each string element written as it stands).
        /// </summary>
        private sealed class StringReadOnlyListPropertySerializer : EnumerableSerializer<string>
        {
            public StringReadOnlyListPropertySerializer()
                : base(v => v, (string text, out string v) => { v = text; return true; })
            {
            }

            public override bool TryParse(
                DynamicProperties.SerializablePropertySymbol symbol,
                IElementPropertyParser parser,
                out object value)
            {
                // Same rule as the generic wrapper: convert to a read-only list only on success,
                // and leave the value untouched otherwise.
                var success = base.TryParse(symbol, parser, out value);
                if (success)
                {
                    // convert the list to a read only list
                    value = ((IEnumerable<string>)value).ToList().AsReadOnly();
                }

                return success;
            }
        }
    }
}
