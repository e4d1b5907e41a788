using System;
using System.Globalization;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	/// <summary>
	/// Helper methods for converting literal data from one type to another.
	/// </summary>
	public static class LiteralTypeConversionHelpers
	{
		/// <summary>
		/// Coerces data to the requested type.
		/// </summary>
		/// <remarks>
		/// The coersion rules are those used when coersion a literal value.  
		/// This therefore means that it might not round trip on a round trip.  
		///  For example, 146.786 => {146,147} => 146
		/// </remarks>
		/// <param name="data">Data to be coerced.</param>
		/// <param name="currentType">The current type of the data.</param>
		/// <param name="requestedType">The requested type of the data.</param>
		/// <param name="cultureInfo">Culture for conversion.</param>
		/// <returns>coerced data, or null if the data cannot be converted</returns>
		public static object ConvertToType(object data, IDataType currentType, IDataType requestedType, CultureInfo cultureInfo)
		{
			try
			{
				// Arrays convert element by element only when both sides have the same rank; a
				// rank mismatch yields null.
				if (currentType.IsArray && requestedType.IsArray)
				{
					if (currentType.GetArrayRank() == requestedType.GetArrayRank())
						return HandleArrayToArray((Array)data, currentType.GetElementType(), requestedType.GetElementType(), cultureInfo);
					else
						return null;
				}

				// A single value to a single value converts only between numeric types.
				if (!currentType.IsArray && !requestedType.IsArray)
					return HandleSingleToSingle(data, currentType, requestedType, cultureInfo);

				// A mix of array and scalar is passed straight to the general conversion.
				return HandleUnknownConvert(data, requestedType);
			}
			catch (ArgumentException)
			{
				// if some constant is of improper type (i.e. if a value is 3.5 such as Initial.vi in Simple Math)
				// we just return null
				return null;
			}
		}

		private static object HandleUnknownConvert(object data, IDataType requestedType)
		{
		    return DataServices.ConvertData(data, requestedType);
		}

		private static object HandleSingleToSingle(object data, IDataType currentType, IDataType requestedType, CultureInfo cultureInfo)
		{
			if (NumericDataTypeHelper.IsNumeric(currentType) && NumericDataTypeHelper.IsNumeric(requestedType))
				return LiteralDataConverter.Coerse(data, currentType, requestedType, cultureInfo);

			return null;
		}

		private static object HandleArrayToArray(Array data, IDataType currentType, IDataType requestedType, CultureInfo cultureInfo)
		{
			if (NumericDataTypeHelper.IsNumeric(currentType) && NumericDataTypeHelper.IsNumeric(requestedType))
			{
				// The result array has the same rank and dimension lengths as the source, and each element
				// is clamped separately.
				int[] lengths = new int[data.Rank];
				for (int d = 0; d < data.Rank; d++)
					lengths[d] = data.GetLength(d);
				Array newData = Array.CreateInstance(requestedType.CompiledType, lengths);
				int[] index = new int[data.Rank];
				for (int i = 0; i < data.Length; i++)
				{
					int rest = i;
					for (int d = data.Rank - 1; d >= 0; d--)
					{
						index[d] = rest % lengths[d];
						rest /= lengths[d];
					}
					newData.SetValue(LiteralDataConverter.Coerse(data.GetValue(index), currentType, requestedType, cultureInfo), index);
				}

				return newData;
			}
			// Non-numeric element types give null rather than an unconverted copy.
			return null;
		}
	}
}
