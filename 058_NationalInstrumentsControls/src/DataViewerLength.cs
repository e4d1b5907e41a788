using System;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents the length of a dataviewer column or row.
    /// </summary>
    [TypeConverter(typeof(DataViewerLengthConverter))]
    public struct DataViewerLength : IEquatable<DataViewerLength>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">The value of the length.</param>
        /// <param name="unitType">The unit type of the length.</param>
        public DataViewerLength(double value, DataViewerLengthUnitType unitType)
        {
            // Only the unit type is checked, against the defined enum members, before anything is
            // stored. Value is not checked, so negative numbers, NaN and infinity are accepted.
            DalneLix.EnumIsDefined(DalneLix.GuardParam(unitType, nameof(unitType)));

            Value = value;
            UnitType = unitType;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">The value of the length.</param>
        public DataViewerLength(double value) : this(value, DataViewerLengthUnitType.Pixel)
        {
        }

        /// <summary>
        /// A length that has a unit type of Auto.
        /// </summary>
        public static readonly DataViewerLength Auto = new DataViewerLength(0, DataViewerLengthUnitType.Auto);

        /// <summary>
        /// A length that has a unit type of SizeToCells.
        /// </summary>
        public static readonly DataViewerLength SizeToCells = new DataViewerLength(0, DataViewerLengthUnitType.SizeToCells);

        /// <summary>
        /// A length that has a unit type of SizeToHeader.
        /// </summary>
        public static readonly DataViewerLength SizeToHeader = new DataViewerLength(0, DataViewerLengthUnitType.SizeToHeader);

        /// <summary>
        /// Gets the value of the length.
        /// </summary>
        public double Value { get; }

        /// <summary>
        /// Gets the unit type of the length.
        /// </summary>
        public DataViewerLengthUnitType UnitType { get; }

        /// <summary>
        /// Gets a value indicating whether the DataViewerLength's UnitType is of type Auto.
        /// </summary>
        public bool IsAuto
        {
            get
            {
                return UnitType == DataViewerLengthUnitType.Auto;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the DataViewerLength's UnitType is of type Auto or SizeToCells.
        /// </summary>
        public bool IsSizeToCells
        {
            get
            {
                // Auto counts as SizeToCells and also as SizeToHeader, so an Auto length is true
                // for both checks. Do not treat these flags as mutually exclusive.
                return IsAuto || UnitType == DataViewerLengthUnitType.SizeToCells;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the DataViewerLength's UnitType is of type Auto or SizeToHeader.
        /// </summary>
        public bool IsSizeToHeader
        {
            get
            {
                return IsAuto || UnitType == DataViewerLengthUnitType.SizeToHeader;
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether the DataViewerLength's UnitType is of type Pixel.
        /// </summary>
        public bool IsAbsolute
        {
            get
            {
                return UnitType == DataViewerLengthUnitType.Pixel;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the DataViewerLength's UnitType is of type Star.
        /// </summary>
        public bool IsStar
        {
            get
            {
                return UnitType == DataViewerLengthUnitType.Star;
            }
        }

        /// <summary>
        /// Returns true if the left DataViewerLength is equal to the right DataViewerLength.
        /// </summary>
        /// <param name="left">The first DataViewerLength to compare.</param>
        /// <param name="right">The second DataViewerLength to compare.</param>
        /// <returns>True if both are equal, false otherwise.</returns>
        public static bool operator ==(DataViewerLength left, DataViewerLength right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Returns true if the left DataViewerLength is not equal to the right DataViewerLength.
        /// </summary>
        /// <param name="left">The first DataViewerLength to compare.</param>
        /// <param name="right">The second DataViewerLength to compare.</param>
        /// <returns>True if both are not equal, false otherwise.</returns>
        public static bool operator !=(DataViewerLength left, DataViewerLength right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Determines if the value of instance is equal to other.
        /// </summary>
        /// <param name="other">Other value to compare.</param>
        /// <returns>True if both are equal, false otherwise.</returns>
        public bool Equals(DataViewerLength other)
        {
            // Equality uses double.Equals, so NaN equals NaN. The value is compared even for Auto
            // and the size-to kinds, so Auto with value 0 and Auto with value 5 are unequal even
            // though ToString prints both the same way.
            return EqualityComparer<double>.Default.Equals(Value, other.Value) &&
                    EqualityComparer<DataViewerLengthUnitType>.Default.Equals(UnitType, other.UnitType);
        }

        /// <summary>
        /// Determines if the given object is equal to this instance.
        /// </summary>
        /// <param name="obj">An object to compare with.</param>
        /// <returns>True if both are equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            return obj is DataViewerLength && Equals((DataViewerLength)obj);
        }

        /// <summary>
        /// Gets the hash code for the value of the property.
        /// </summary>
        /// <returns>The hash code for this property.</returns>
        public override int GetHashCode()
        {
            // This uses the same multiply-by-33-then-xor combination as the cell info hash: value
            // hash 3 and unit hash 1 give 99 ^ 1 = 98.
            int shift5HashCode = Value.SafeGetHashCode();
            shift5HashCode = ((shift5HashCode << 5) + shift5HashCode) ^ UnitType.SafeGetHashCode();
            return shift5HashCode;
        }

        /// <summary> 
        /// Returns the string representation of this DataViewerLength. 
        /// </summary> 
        /// <returns> 
        /// A string with the unit type and value for this DataViewerLength. 
        /// </returns> 
        public override string ToString()
        {
            // A null provider makes double.ToString use the current culture, so the decimal
            // separator in the text can vary between machines.
            return ToString((IFormatProvider)null);
        }


        /// <summary> 
        /// Returns the string representation of this DataViewerLength using the passed in formattingprovider. 
        /// </summary> 
        /// <param name="formatProvider">The format provider to use when converting the values to a string.</param>
        /// <returns> 
        /// A string with the unit type and value for this DataViewerLength. 
        /// </returns> 
        public string ToString(IFormatProvider formatProvider)
        {
            string result;

            switch (UnitType)
            {
                // These unit types print only the enum name, and Value is dropped from the text.
                case DataViewerLengthUnitType.Auto:
                case DataViewerLengthUnitType.SizeToHeader:
                case DataViewerLengthUnitType.SizeToCells:
                    result = UnitType.ToString();
                    break;

                // The default branch covers Pixel and any other unit type, printing the bare
                // number. Case order has no effect in a C# switch, so placing it before Star
                // changes nothing.
                default:
                    result = Value.ToString(formatProvider);
                    break;

                case DataViewerLengthUnitType.Star:
                    // A star value that MathUtility.IsExactly treats as 1.0 prints as the suffix
                    // alone. Any other value is prefixed, so 2.5 becomes "2.5" followed by the
                    // suffix.
                    result = MathUtility.IsExactly(Value, 1.0) ?
                        DataViewerLengthConverter.StarSuffix : Value.ToString(formatProvider) + DataViewerLengthConverter.StarSuffix;
                    break;
            }

            return result;
        }
    }
}
