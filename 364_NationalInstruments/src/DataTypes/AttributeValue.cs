using System;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// A named value attached to a type.
    /// </summary>
    public struct AttributeValue : IEquatable<AttributeValue>
    {
        public AttributeValue(string name, object value, bool persisted)
        {
            Name = name;
            Value = value;
            Persisted = persisted;
        }

        /// <summary>
        /// The name (key) of the attribute.
        /// </summary>
        public string Name { get; }

        public object Value { get; }

        /// <summary>
        /// Whether the attribute is saved with the type.
        /// </summary>
        public bool Persisted { get; }

        public bool Equals(AttributeValue other)
        {
            return Name == other.Name && Equals(Value, other.Value) && Persisted == other.Persisted;
        }

        public override bool Equals(object obj)
        {
            return obj is AttributeValue && Equals((AttributeValue)obj);
        }

        public override int GetHashCode()
        {
            return (Name?.GetHashCode() ?? 0) ^ (Value?.GetHashCode() ?? 0) ^ Persisted.GetHashCode();
        }

        public override string ToString()
        {
            return Name + "=" + Value;
        }
    }
}
