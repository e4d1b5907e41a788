namespace NationalInstruments.Config.Controls
{
	// This IS used in the CSharp code!
	// Do NOT change the name or add/remove entries without updating all the other systems!
	public enum PropertyValueType
	{
		/// <summary>
		/// None is value 0. ValueType in PropertyViewModelBase never returns it.
		/// </summary>
		None,
		String,
		Boolean,
		Double,
		Int32,
		UInt32,
		DoubleRange,
		Int32Range,
		UInt32Range,
		Choice,
	}
}
