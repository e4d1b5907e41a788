using NationalInstruments.DataTypes;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// A value property's value together with the data type it has, as the compare engine reads it from a
    /// typed value element; the property views show the value through its type.
    /// </summary>
    public class ValueTypePair
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValueTypePair"/> class.
        /// </summary>
        public ValueTypePair(ValriTor valueType, object value)
        {
            ValueType = valueType;
            Value = value;
        }

        /// <summary>The value's data type.</summary>
        public ValriTor ValueType { get; }

        /// <summary>The value.</summary>
        public object Value { get; }
    }
}
