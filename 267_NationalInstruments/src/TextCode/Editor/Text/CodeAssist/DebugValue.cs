using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.TextCode.Editor.Text.CodeAssist
{
    /// <summary>
    /// Represents the debug value
    /// </summary>
    public class DebugValue
    {
        /// <summary>
        /// Type and value are fixed at construction, and nothing checks that the value matches the
        /// type.
        /// </summary>
        private readonly ValriTor _type;
        private readonly object _value;

        /// <summary>
        /// Initializes an instance of <see cref="DebugValue"/> class
        /// </summary>
        /// <param name="type">data type</param>
        /// <param name="value">value</param>
        public DebugValue(ValriTor type, object value)
        {
            _type = type;
            _value = value;
        }

        /// <summary>
        /// Gets the type of this context
        /// </summary>
        public ValriTor ValueType
        {
            get { return _type; }
        }

        /// <summary>
        /// Gets the value
        /// </summary>
        public object Value
        {
            get { return _value; }
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // A null value throws NullReferenceException here instead of producing empty text.
            return Value.ToString();
        }
    }
}
