using System;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	/// <summary>
	/// This class converts boxed constants from one data type to another.
	/// </summary>
	public static class LiteralDataConverter
	{
		/// <summary>
		/// Converts boxed data from one data type to another.
		/// </summary>
		/// <param name="data">data to convert</param>
		/// <param name="dataType">type of data</param>
		/// <param name="typeToCoerseTo">type to which we want to coerse the data to</param>
		/// <param name="cultureInfo">culture for conversion</param>
		/// <returns>coersed data</returns>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO")]
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Coerse", Justification = "TODO")]
		public static object Coerse(object data, IDataType dataType, IDataType typeToCoerseTo, CultureInfo cultureInfo)
		{
			// Identical type codes need no coercion, so the original boxed object is returned as
			// is.
			if (dataType.TypeCode == typeToCoerseTo.TypeCode)
				return data;
			
			// Any floating-point side goes through the general conversion rather than the integer
			// clamping below.
			if (NumericDataTypeHelper.IsFloatingPoint(dataType) || NumericDataTypeHelper.IsFloatingPoint(typeToCoerseTo))
				return CoerseBoxedData(data, dataType, typeToCoerseTo);

			// Unsigned 64-bit values are routed before the long test because they may exceed
			// Int64.MaxValue.
			if (data is ulong)
				return CoerseInteger((ulong)data, typeToCoerseTo);

			if (data is long)
				return CoerseInteger((long)data, typeToCoerseTo);
			
			// everything else gets converted to long and coersed
			return CoerseInteger(Convert.ToInt64(data, cultureInfo), typeToCoerseTo);
		}

		/// <summary>
		/// Does a standard .NET conversion of a boxed data
		/// </summary>
		/// <param name="data">data to convert</param>
		/// <param name="dataType">type of data</param>
		/// <param name="typeToCoerseTo">type to which we want to coerse the data to</param>
		/// <returns>data of type typeToCoerseTo</returns>
		private static object CoerseBoxedData(object data, IDataType dataType, IDataType typeToCoerseTo)
		{
			// take care of integer types, since we can get overflow exceptions
			if (NumericDataTypeHelper.IsInteger(dataType) && NumericDataTypeHelper.IsInteger(typeToCoerseTo))
			{
				if (data is ulong)
					return CoerseInteger((ulong)data, typeToCoerseTo);
				
				// Any integer that is not ulong is unboxed as long here, so the boxed value must
				// already be a long.
				return CoerseInteger((long)data, typeToCoerseTo);
			}
			else
				return DataServices.ConvertData(data, typeToCoerseTo);
		}

		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM005:BranchVariableMustBeInRangeOfCondition", Justification = "TODO")]
		private static object CoerseInteger(ulong data, IDataType typeToCoerseTo)
		{
			// Clamp against the target range: for example 300 coerced to Byte becomes 255.
			var largestValue = GetLargestValue(typeToCoerseTo);
			var smallestValue = GetSmallestValue(typeToCoerseTo);
			if (data >= largestValue)
				return DataServices.ConvertData(largestValue, typeToCoerseTo);
			else
			{
				// A ulong is never below zero, so this branch never clamps to the smallest value.
				if (data < 0 && (Int64)data <= smallestValue)
					return DataServices.ConvertData(smallestValue, typeToCoerseTo);
				else
					return DataServices.ConvertData(data, typeToCoerseTo);
			}
		}

		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM005:BranchVariableMustBeInRangeOfCondition", Justification = "TODO")]
		private static object CoerseInteger(long data, IDataType typeToCoerseTo)
		{
			// UInt64's maximum does not fit in Int64, and any long is already below it, so the
			// upper check is skipped.
			if (typeToCoerseTo.TypeCode != TypeCode.UInt64)
			{
				var largestValue = GetLargestValue(typeToCoerseTo);
				if (data >= (Int64)largestValue)
					return DataServices.ConvertData(largestValue, typeToCoerseTo);
			}

			// need to check smallest value in all cases
			var smallestValue = GetSmallestValue(typeToCoerseTo);
			// Negative values clamp to the target minimum: -5 coerced to Byte or UInt64 becomes 0,
			// and -200 coerced to SByte becomes -128.
			if (data < 0 && data <= smallestValue)
				return DataServices.ConvertData(smallestValue, typeToCoerseTo);

			return DataServices.ConvertData(data, typeToCoerseTo);
		}

		[SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "GetLargestIntegerValue", Justification = "TODO")]
		private static UInt64 GetLargestValue(IDataType type)
		{
			// Maximums are returned as UInt64 so that UInt64.MaxValue can be represented;
			// non-integer types throw.
			switch (type.TypeCode)
			{
				case TypeCode.Byte:
					return byte.MaxValue;
				case TypeCode.SByte:
					return (UInt64)sbyte.MaxValue;

				case TypeCode.Int16:
					return (UInt64)Int16.MaxValue;
				case TypeCode.UInt16:
					return UInt16.MaxValue;

				case TypeCode.Int32:
					return Int32.MaxValue;
				case TypeCode.UInt32:
					return UInt32.MaxValue;

				case TypeCode.Int64:
					return Int64.MaxValue;
				case TypeCode.UInt64:
					return UInt64.MaxValue;
				
				default:
					throw new InvalidOperationException("GetLargestIntegerValue - Invalid type");
			}
		}

		[SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "GetSmallestIntegerValue", Justification = "TODO")]
		private static Int64 GetSmallestValue(IDataType type)
		{
			// Minimums are returned as Int64 so that signed minimums fit; unsigned types give 0.
			switch (type.TypeCode)
			{
				case TypeCode.Byte:
					return byte.MinValue;
				case TypeCode.SByte:
					return sbyte.MinValue;

				case TypeCode.Int16:
					return Int16.MinValue;
				case TypeCode.UInt16:
					return UInt16.MinValue;

				case TypeCode.Int32:
					return Int32.MinValue;
				case TypeCode.UInt32:
					return UInt32.MinValue;

				case TypeCode.Int64:
					return Int64.MinValue;
				case TypeCode.UInt64:
					return (Int64)UInt64.MinValue;
				
				default:
					throw new InvalidOperationException("GetSmallestIntegerValue - Invalid type");
			}
		}
	}
}
