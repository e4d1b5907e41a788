using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.DataTypes
{
	/// <summary>
	/// Provides extensions to Data and BuiltInData classes.
	/// </summary>
	public static class DataExtensions
	{
		/// <summary>
		/// Return the IDataType for the given data object.
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="TODO")]
		public static IDataType GetDataType(this object data)
		{
			// Objects that carry their own data type are asked for it directly; every other object
			// is described by its runtime CLR type.
			if(data is IData)
			{
				return ((IData)data).DataType;
			}

			// A null data reaches this line and throws NullReferenceException from GetType.
			return BuiltinDataType.FromType(data.GetType());
		}
	}
}
