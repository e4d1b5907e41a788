namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
	/// <summary>
	/// One unit entry. UnitSymbol is required and unlocalized, LocalizedName may fall back to it,
	/// and Group joins entries of the same physical concept.
	/// </summary>
	internal interface IUnitsInformation
	{
		/// <summary>Gets the ASCII unit symbol of the unit information item</summary>
		/// <remarks>The unit symbol is not localized. This field can not be empty or null.</remarks>
		string UnitSymbol { get; }
		/// <summary>Gets the localized name of the unit information item</summary>
		/// <remarks>If there is no other localized name available or the inner symbol of the unit for localization is the same as
		/// unit symbol then the UnitsLibrary will use the UnitSymbol.</remarks>
		string LocalizedName { get; }
		/// <summary>Gets the group of the unit information item</summary>
		/// <remarks>In UnitsLibrary the Group field links different unit information items with same measurement/physical concept as those
		/// are considered to form a group. A typical value for Group field is the internal symbol for a unit in a call to
		/// GetLocalizedUnitName family functions in the localization manager.</remarks>
		string Group { get; }
		/// <summary>Gets whether the unit is imperial</summary>
		bool IsImperial { get; }
	}
}
