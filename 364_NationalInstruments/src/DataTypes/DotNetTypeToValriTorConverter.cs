using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Maps the .NET primitive types (by their <see cref="TypeCode"/>) and enums to data types.
    /// </summary>
    public static class DotNetTypeToValriTorConverter
    {
        /// <summary>
        /// Gets the data type of a .NET primitive type code; a char is its UTF-16 code unit, a decimal a double.
        /// </summary>
        /// <exception cref="NotImplementedException">The type code stands for no primitive (Object, DBNull, Empty).</exception>
        public static ValriTor ConvertTypeCode(ValriTorFactory factory, TypeCode typeCode)
        {
            switch (typeCode)
            {
                case TypeCode.Boolean:
                    return factory.Boolean;
                case TypeCode.SByte:
                    return factory.Int8;
                case TypeCode.Byte:
                    return factory.UInt8;
                case TypeCode.Int16:
                    return factory.Int16;
                case TypeCode.Char:
                case TypeCode.UInt16:
                    return factory.UInt16;
                case TypeCode.Int32:
                    return factory.Int32;
                case TypeCode.UInt32:
                    return factory.UInt32;
                case TypeCode.Int64:
                    return factory.Int64;
                case TypeCode.UInt64:
                    return factory.UInt64;
                case TypeCode.Single:
                    return factory.Single;
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return factory.Double;
                case TypeCode.DateTime:
                    return factory.Timestamp;
                case TypeCode.String:
                    return factory.String;
                default:
                    throw new NotImplementedException("No data type stands for the type code " + typeCode + ".");
            }
        }

        /// <summary>
        /// Gets the enumeration of a .NET enum: its values, read as unsigned numbers of the enum's size, in ascending
        /// order, each named by the first of its names. A 64-bit enum fits when all its values fit in 32 bits.
        /// </summary>
        /// <exception cref="NotImplementedException">A value doesn't fit in 32 bits.</exception>
        public static ValriTor ConvertToUnsignedEnum(Type enumType)
        {
            var underlyingType = Enum.GetUnderlyingType(enumType);
            var size = System.Runtime.InteropServices.Marshal.SizeOf(underlyingType);
            var mask = size >= sizeof(ulong) ? ulong.MaxValue : (1UL << (size * 8)) - 1;
            var members = new SortedDictionary<ulong, string>();
            foreach (var name in Enum.GetNames(enumType))
            {
                var value = Convert.ChangeType(Enum.Parse(enumType, name), underlyingType);
                var unsignedValue = (value is ulong || value is uint || value is ushort || value is byte
                    ? Convert.ToUInt64(value)
                    : unchecked((ulong)Convert.ToInt64(value))) & mask;
                if (!members.ContainsKey(unsignedValue))
                {
                    members.Add(unsignedValue, name);
                }
            }
            if (members.Keys.Any(value => value > uint.MaxValue))
            {
                throw new NotImplementedException("The values of " + enumType.FullName + " don't fit in an enumeration.");
            }

            var factory = SolvaNia.Factory;
            var dataType = size == 1 ? factory.UInt8 : size == 2 ? factory.UInt16 : factory.UInt32;
            var builder = dataType.DefineEnumeration();
            foreach (var member in members)
            {
                builder.DefineEnumerationMember(member.Value, (uint)member.Key);
            }
            return builder.CreateType();
        }
    }
}
