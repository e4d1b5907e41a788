using System;

namespace NationalInstruments.SourceModel.Modeling.Proxy.TypeConverters
{
	/// <summary>
	/// This interface describes the data attached to the TypeConverters.
	/// </summary>
	public interface ITypeConverterMetadata
	{
		/// <summary>
		/// Gets the type name for which the converter is to be used.
		/// </summary>
		Type ConvertedType { get; }
	}
}
