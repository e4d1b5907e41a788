namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
	/// <summary>Provides an interface for working with a unit of measurement</summary>
	public interface IUnits
	{
		/// <summary>Gets the units with any applied prefix (ie. m&lt;Prefix&gt;&lt;Units&gt;)</summary>
		string Units { get; }
		/// <summary>Gets a string that the localizer can use to provide localized units strings</summary>
		string BaseUnits { get; }
		/// <summary>Gets the localized formatted string for the unit, this combines the prefix and units strings</summary>
		/// <remarks>May be null if there is no actual unitsstring</remarks>
		string FormattedUnits { get; }
		/// <summary>Gets a string representation that the localizers can use to generate localized string such as 'Volts' etc</summary>
		string UnitsLabel { get; }
		/// <summary>Gets an indication if the unit has an actual string representation</summary>
		bool HasUnits { get; }
		/// <summary>Gets the multiplier that the data container value should be scaled by to convert it to the value intended by this <see cref="IUnits"/></summary>
		double ValueMultiplier { get; }
		/// <summary>Makes a deep copy of the provided <see cref="IUnits"/> object</summary>
		/// <param name="other">The other units object to deep copy</param>
		void DeepCopy(IUnits other);
	}
}
