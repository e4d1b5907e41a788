/*
 * Writes a sequence of T as one attribute value, each element turned to text by the function given
 * at construction and joined with the separator, and reads such text back into a List<T> with the
 * matching parse function. Writing and comparing both treat a value that is null or not an
 * IEnumerable<T> as an empty sequence.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Serializes a sequence of values as one attribute string, the values separated by <see cref="Separator"/>.
    /// </summary>
    /// <typeparam name="T">The value type.</typeparam>
    public class EnumerableSerializer<T> : BasePropertySerializer
    {
        /// <summary>
        /// The separator of the values.
        /// </summary>
        public const char Separator = ';';

        private readonly SerializeFunction<T> _serializeElementFunction;
        private readonly TryDeserializeFunction<T> _deserializeElementFunction;

        /// <summary>
        /// Creates a serializer from how one value is written and read.
        /// </summary>
        /// <param name="serializeElementFunction">Writes one value.</param>
        /// <param name="deserializeElementFunction">Reads one value.</param>
        public EnumerableSerializer(SerializeFunction<T> serializeElementFunction, TryDeserializeFunction<T> deserializeElementFunction)
        {
            _serializeElementFunction = serializeElementFunction;
            _deserializeElementFunction = deserializeElementFunction;
        }

        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            var values = value as IEnumerable<T> ?? Enumerable.Empty<T>();
            // For example, elements written as "a" and "b" give "a;b"; an empty or null sequence
            // gives "".
            generator.WriteValue(string.Join(Separator.ToString(), values.Select(v => _serializeElementFunction(v))));
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            var values = new List<T>();
            // The list is handed out before any return, so a failed parse still yields the
            // elements read before the bad one.
            value = values;
            var text = parser.PropertyValue;
            if (text == null)
            {
                return false;
            }
            // Empty parts are dropped, so "" gives an empty list with success and "a;;b" gives two
            // elements.
            foreach (var part in text.Split(new[] { Separator }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                T item;
                if (!_deserializeElementFunction(part, out item))
                {
                    return false;
                }
                values.Add(item);
            }
            return true;
        }

        /// <inheritdoc />
        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            var current = currentValue as IEnumerable<T> ?? Enumerable.Empty<T>();
            var defaults = defaultValue as IEnumerable<T> ?? Enumerable.Empty<T>();
            // Element equality is the type's default, so a new list holding the default's elements
            // counts as unset.
            return !current.SequenceEqual(defaults);
        }

        /// <inheritdoc />
        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            var values = owner.GetPropertyValue(symbol) as IEnumerable<T>;
            // The copy is a new list, but its elements are the same values; a value that is not an
            // IEnumerable<T> reports no copy.
            copiedValue = values?.ToList();
            return values != null;
        }
    }
}
