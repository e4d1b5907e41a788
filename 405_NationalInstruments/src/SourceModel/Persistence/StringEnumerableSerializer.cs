using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Written new: saves a list of strings as one value, joined by <see cref="Separator"/>, which a subclass chooses
    /// (part 390's build output keeps its artifact paths with '|', since a path may hold ';').
    /// </summary>
    public class StringEnumerableSerializer : EnumerableSerializer<string>
    {
        /// <summary>
        /// Creates the serializer.
        /// </summary>
        public StringEnumerableSerializer()
            : base(v => v, (string text, out string v) => { v = text; return true; })
        {
        }

        /// <summary>
        /// Gets the separator of the values.
        /// </summary>
        public virtual new char Separator => EnumerableSerializer<string>.Separator;

        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            var values = value as IEnumerable<string> ?? Enumerable.Empty<string>();
            generator.WriteValue(string.Join(Separator.ToString(), values));
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            var text = parser.PropertyValue;
            value = new List<string>(text?.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries) ?? new string[0]);
            return text != null;
        }
    }
}
