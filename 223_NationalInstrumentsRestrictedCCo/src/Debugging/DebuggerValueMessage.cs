/*
 * Parses a "value" reply describing one evaluated expression: its text, value, C type name,
 * expandable and editable flags, hexadecimal address and data size. The data type is derived
 * lazily from the type name through DebuggerTypes. A value whose text begins with "ERROR" is
 * reported as not valid.
 */
using System;
using System.Globalization;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    sealed class DebuggerValueMessage : DebuggerMessage
    {
        const string InvalidValuePrefix = "ERROR";

        public bool Valid => !ValueString.StartsWith(InvalidValuePrefix, StringComparison.Ordinal);
        public string Expression { get; private set; }
        public string ValueString { get; private set; }
        public string TypeString { get; private set; }
        public bool Expandable { get; private set; }
        public bool Editable { get; private set; }
        public ulong Address { get; private set; }
        public uint DataSize { get; private set; }

        public ValriTor ValueType
        {
            get
            {
                // An unknown type name maps to the incorrect type, so for such names the lookup is
                // repeated on every read.
                if (_valueType.IsIncorrect())
                {
                    _valueType = DebuggerTypes.ToType(TypeString);
                }

                return _valueType;
            }
        }

        private ValriTor _valueType = SolvaNia.Incorrect;

        public DebuggerValueMessage(string message)
            : base(message)
        {
            // Any other name, or an argument count other than eight, is rejected. Conversion
            // errors in the numeric fields throw from Convert.
            if (Name != "value" || Arguments.Count != 8)
            {
                throw new ArgumentException("message argument is not valid");
            }

            Expression = Arguments[0];
            ValueString = Arguments[1];
            TypeString = Arguments[2];
            Expandable = Convert.ToUInt32(Arguments[3], CultureInfo.InvariantCulture) != 0;
            Editable = Convert.ToUInt32(Arguments[4], CultureInfo.InvariantCulture) != 0;
            // Parsed in base 16, so "1A2B" gives 6699.
            Address = Convert.ToUInt64(Arguments[6], 16);
            DataSize = Convert.ToUInt32(Arguments[7], CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                "value, expression: {0}, value: {1}, type: {2}, expandable: {3}, editable: {4}, address: {5:X}, size: {6}",
                Expression,
                ValueString,
                TypeString,
                Expandable,
                Editable,
                Address,
                DataSize);
        }
    }
}
