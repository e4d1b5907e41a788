using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Represents a range of data.
    /// </summary>
    public class DataRange
    {
        /// <summary>
        /// Every factory funnels through here, so a range always has at least one non-null end, and
        /// two non-null ends always share one data type.
        /// </summary>
        private DataRange(object lowValue, object highValue)
        {
            Verifier.Verify(highValue != null || lowValue != null, ExceptionGenerator.Argument, "Both values are null");
            if (highValue != null && lowValue != null)
                Verifier.Verify(highValue.GetDataType() == lowValue.GetDataType(), ExceptionGenerator.Argument, "Argument types do not match");
            HighValue = highValue;
            LowValue = lowValue;
        }

        /// <summary>
        /// Gets the DataRange HighValue.
        /// </summary>
        public object HighValue { get; private set; }
        /// <summary>
        /// Gets the DataRange LowValue.
        /// </summary>
        public object LowValue { get; private set; }

        /// <summary>
        /// Gets the DataType of the data in the DataRange.
        /// </summary>
        public IDataType DataType
        {
            get
            {
                if (LowValue != null)
                    return LowValue.GetDataType();
                if (HighValue != null)
                    return HighValue.GetDataType();

                return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the DataRange represents a single value.
        /// </summary>
        public bool IsSingleValue { get { return ReferenceEquals(LowValue, HighValue); } }
        /// <summary>
        /// Gets a value indicating whether the DataRange is a true range.
        /// </summary>
        public bool IsRange { get { return !ReferenceEquals(LowValue, HighValue); } }

        /// <summary>
        /// Gets a value indicating whether the DataRange is range bounded.
        /// </summary>
        public bool IsBoundedRange { get { return (IsRange && this.IsRangeToNegativeInfinity == false && this.IsRangeToPositiveInfinity == false); } }

        /// <summary>
        /// Gets a value indicating whether the DataRange has an open ending bound.
        /// </summary>
        public bool IsRangeToPositiveInfinity { get { return IsRange && HighValue == null; } }
        /// <summary>
        /// Gets a value indicating whether the DataRange has an open beginning bound.
        /// </summary>
        public bool IsRangeToNegativeInfinity { get { return IsRange && LowValue == null; } }

        /// <summary>
        /// Returns a string that represents the range.
        /// </summary>
        /// <returns>A string which represents the range.</returns>
        public override string ToString()
        {
            if (IsSingleValue)
                return DataString(LowValue);

            if (IsBoundedRange)
                return DataString(LowValue) + ".." + DataString(HighValue);

            if (IsRangeToNegativeInfinity)
                return ".." + DataString(HighValue);

            if (IsRangeToPositiveInfinity)
                return DataString(LowValue) + "..";

            // Unreachable from the factories, since the constructor rejects a range whose ends are
            // both null.
            return base.ToString();
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private string DataString(object data)
        {
            // Only strings are quoted, so the single value "5" prints with quotes and the number 5
            // prints as 5 without them.
            if (data is string)
                return '"' + data.ToString() + '"';
            return data.ToString();
        }

        /// <summary>
        /// Determine whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object. </param>
        /// <returns>true if the specified System.Object is equal to the current System.Object; otherwise, false.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public override bool Equals(object obj)
        {
            // Equality compares values by Equals rather than by reference, so a range of 1..5
            // equals any other range of 1..5.
            return (obj is DataRange && this.Equals((DataRange)obj));
        }

        /// <summary>
        /// Determine whether the specified DataRange is equal to this instance.
        /// </summary>
        /// <param name="other">The DataRange to compare this instance against.</param>
        /// <returns>True if the DataRange specified equals this instance; False otherwise.</returns>
        public bool Equals(DataRange other)
        {
            if (other == null)
                return false;
            return DataEqual(HighValue, other.HighValue) && DataEqual(LowValue, other.LowValue);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private bool DataEqual(object one, object two)
        {
            if (one == null && two == null)
                return true;
            if (!(one == null || two == null))
                return one.Equals(two);
            return false;
        }

        /// <summary>
        /// Returns the hashcode for the DataRange.
        /// </summary>
        /// <returns>the hashcode for the DataRange.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = (hash * 31) + (LowValue == null ? 0 : LowValue.GetHashCode());
                hash = (hash * 31) + (HighValue == null ? 0 : HighValue.GetHashCode());
                return hash;
            }
        }

        /// <summary>
        /// Determine whether specified DataRange's are equal.
        /// </summary>
        /// <param name="left">The left DataRange.</param>
        /// <param name="right">The right DataRange.</param>
        /// <returns>True if specified DataRange's are equal; otherwise, False.</returns>
        public static bool operator ==(DataRange left, DataRange right)
        {
            // ReferenceEquals is needed because == on DataRange would call this operator again. A
            // null left operand is equal only to a null right operand.
            if (Object.ReferenceEquals(left, right))
                return true;
            if (Object.ReferenceEquals(left, null))
                return Object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        /// <summary>
        /// Determine whether specified DataRange's are not equal.
        /// </summary>
        /// <param name="left">The left DataRange.</param>
        /// <param name="right">The right DataRange.</param>
        /// <returns>True if specified DataRange's are not equal; otherwise, False.</returns>
        public static bool operator !=(DataRange left, DataRange right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Creates a single value range.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A single value DataRange.</returns>
        public static DataRange CreateSingleValueRange(object value)
        {
            Verifier.VerifyArgumentIsNotNull(value, "value");
            return new DataRange(value, value);
        }

        /// <summary>
        /// Creates a range type bounded by two data values.
        /// </summary>
        /// <param name="lowValue">The low value.</param>
        /// <param name="highValue">The high value.</param>
        /// <returns>A range type bounded by two data values.</returns>
        public static DataRange CreateBoundedRange(object lowValue, object highValue)
        {
            Verifier.VerifyArgumentIsNotNull(highValue, "highValue");
            Verifier.VerifyArgumentIsNotNull(lowValue, "lowValue");
            return new DataRange(lowValue, highValue);
        }

        /// <summary>
        /// Creates a range type that is unbounded on the high side.
        /// </summary>
        /// <param name="lowValue">The low value.</param>
        /// <returns>A range type that is unbounded on the high side.</returns>
        public static DataRange CreatePositivelyUnboundedRange(object lowValue)
        {
            Verifier.VerifyArgumentIsNotNull(lowValue, "lowValue");
            return new DataRange(lowValue, null);
        }

        /// <summary>
        /// Creates a range type that is unbounded on the low side.
        /// </summary>
        /// <param name="highValue">The high value.</param>
        /// <returns>A range type that is unbounded on the low side.</returns>
        public static DataRange CreateNegativelyUnboundedRange(object highValue)
        {
            Verifier.VerifyArgumentIsNotNull(highValue, "highValue");
            return new DataRange(null, highValue);
        }

	    /// <summary>
	    /// Converts a DataRange to the new type, in the same pattern as ConvertValue(object())
	    /// </summary>
	    /// <param name="oldDataRange">The input DataRange.</param>
	    /// <param name="targetType">The target type.</param>
	    /// <returns>The converted DataRange.</returns>
	    public static DataRange ConvertDataRange(DataRange oldDataRange, IDataType targetType)
	    {
	        if (oldDataRange.IsRangeToNegativeInfinity)
	        {
	            object newHighValue = DataRange.ConvertValue(oldDataRange.HighValue, targetType);
	            if (newHighValue != null)
	            {
	                return DataRange.CreateNegativelyUnboundedRange(newHighValue);
	            }
	        }
	        else if (oldDataRange.IsRangeToPositiveInfinity)
	        {
	            object newLowValue = DataRange.ConvertValue(oldDataRange.LowValue, targetType);
	            if (newLowValue != null)
	            {
	                return DataRange.CreatePositivelyUnboundedRange(newLowValue);
	            }
	        }
	        else if (oldDataRange.IsSingleValue)
	        {
	            object newValue = DataRange.ConvertValue(oldDataRange.LowValue, targetType);
	            if (newValue != null)
	            {
	                return DataRange.CreateSingleValueRange(newValue);
	            }
	        }
	        else
	        {
	            object newLowValue = DataRange.ConvertValue(oldDataRange.LowValue, targetType);
	            object newHighValue = DataRange.ConvertValue(oldDataRange.HighValue, targetType);
	            if (newLowValue != null && newHighValue != null)
	            {
	                return DataRange.CreateBoundedRange(newLowValue, newHighValue);
	            }
	        }

	        return null;
	    }

	    /// <summary>
		/// Converts an object to a DataType.  Rules are:
		/// converting a string to any numeric DataType
		/// converting any numeric DataType to a string
		/// converting between numeric DataTypes (does not check for overflow)
		/// converting Boolean to numeric DataType or String
		/// converting numeric DataType to Boolean
		/// string "false" or "true" to Boolean
		/// </summary>
		/// <param name="dataToConvert">The data object to convert.</param>
		/// <param name="targetType">The type to convert it to.</param>
		/// <returns>The converted object if successful; null if not convertible.</returns>
		public static object ConvertValue(object dataToConvert, IDataType targetType)
		{
			if (dataToConvert == null) return null;
			IDataType originalType = dataToConvert.GetDataType();

			// Reference comparison of the type objects. A value already of the target type is
			// returned unchanged, even if it is a string or boolean.
			if (originalType == targetType)
				return dataToConvert;

			// Only integer types count as numeric, so any non-integer source or target falls to
			// the null return below.
			bool isNumeric = originalType.IsInteger();
			bool isString = originalType == BuiltinDataType.String;
			bool isBoolean = originalType == BuiltinDataType.Boolean;
			bool toInteger = targetType.IsInteger();
			bool toString = targetType == BuiltinDataType.String;
			bool toBoolean = targetType == BuiltinDataType.Boolean;

			if (!((isBoolean || isNumeric || isString) && (toBoolean || toInteger || toString)))
				return null;

			object convertedValue = null;
			if (isNumeric)
			{
				if (toString)
					convertedValue = ((IConvertible)dataToConvert).ToString(CultureInfo.InvariantCulture);
				else if (toBoolean)
				{
					// The value is converted to Int32 first, so an Int64 or UInt64 beyond Int32
					// range overflows to null instead of reaching the 0/1 test.
					object conversion = NonPinningIntegerConvert(BuiltinDataType.Int32, dataToConvert);
					if (conversion != null)
					{
						if (((int)conversion) == 0)
							convertedValue = false;
						else if (((int)conversion) == 1)
							convertedValue = true;
					};
				}
				else
					convertedValue = NonPinningIntegerConvert(targetType, dataToConvert);
			}
			else if (isBoolean)
			{
				bool boolData = (bool)dataToConvert;
				if (toString)
					return boolData.ToString(CultureInfo.InvariantCulture);
				else
					convertedValue = NonPinningIntegerConvert(targetType, boolData ? 1 : 0);
			}
			else
			{
				// is a string, and isn't boolean
				string stringData = (string)dataToConvert;
				if (toBoolean)
				{
					bool result;
					// Boolean.TryParse accepts "true" and "false" without regard to case. Any
					// other text, including a number such as "1", yields null.
					if (Boolean.TryParse(stringData, out result))
						convertedValue = result;
				}
				else
				{
					// Text that is not a number or is out of range gives null, the same as any
					// other failed conversion.
					try
					{
						convertedValue = NumericDataTypeHelper.ParseNumber(targetType, stringData);
					}
					catch (FormatException)
					{
						// Entering alph characters
					}
					catch (OverflowException)
					{
						// Entering numbers that are too big
					}
				}
			}
			if (convertedValue == null)
				return null;

			return convertedValue;
		}

		/// <summary>
		/// Returns null for a value that does not fit the target, e.g. 300 into Byte or -1 into
		/// UInt32. It also returns null for a TypeCode outside the eight integer codes.
		/// </summary>
		private static object NonPinningIntegerConvert(IDataType targetType, object p)
		{
			//should return null if it doesn't fit.
			try
			{
				switch (targetType.TypeCode)
				{
					case TypeCode.Byte:
						return Convert.ToByte(p, CultureInfo.InvariantCulture);
					case TypeCode.UInt16:
						return Convert.ToUInt16(p, CultureInfo.InvariantCulture);
					case TypeCode.UInt32:
						return Convert.ToUInt32(p, CultureInfo.InvariantCulture);
					case TypeCode.UInt64:
						return Convert.ToUInt64(p, CultureInfo.InvariantCulture);
					case TypeCode.SByte:
						return Convert.ToSByte(p, CultureInfo.InvariantCulture);
					case TypeCode.Int16:
						return Convert.ToInt16(p, CultureInfo.InvariantCulture);
					case TypeCode.Int32:
						return Convert.ToInt32(p, CultureInfo.InvariantCulture);
					case TypeCode.Int64:
						return Convert.ToInt64(p, CultureInfo.InvariantCulture);
				}
			}
			catch (OverflowException)
			{
				// internal conversion
			}
			return null;
		}
	    }
	}
