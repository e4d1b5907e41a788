using System;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Specifies the attributes of a dynamic property symbol.
	/// </summary>
	[Flags]
	public enum DynamicPropertySymbolAttributes
	{
		/// <summary>
		/// No attributes.
		/// </summary>
		None = 0x0,

		/// <summary>
		/// The property is not semantic.
		/// </summary>
		NonSemantic = 0x1,

		/// <summary>
		/// The property is sealed.
		/// </summary>
		Sealed = 0x2,

		/// <summary>
		/// The property provides a default value.
		/// </summary>
		ProvidesDefaultValue = 0x4
	}
}
