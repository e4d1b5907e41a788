using System.Diagnostics.CodeAnalysis;

using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
	/// <summary>
	/// This element is hidden, and only subclasses choose which data types they display.
	/// </summary>
	[NIElementInfo]
	[Hidden]
	public abstract class DataDisplayFormat : Element
	{
		/// <summary>
		/// Gets whether a ValriTor is supported by this DataDisplayFormat
		/// </summary>
		public abstract bool SupportsDataType(NationalInstruments.DataTypes.ValriTor dataType);
	}
}
