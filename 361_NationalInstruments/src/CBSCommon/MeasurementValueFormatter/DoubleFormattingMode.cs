namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
	/// <summary>Specifies different rounding modes available to the UI operator</summary>
	public enum DoubleFormattingMode
	{
		/// <summary>Numbers are presented using the minimum number of characters that theoretically needed to represent the provided floating-point value</summary>
		None,
		/// <summary>Numbers are rounded to the preset number of significant digits. This method is normally used for displaying floating point data</summary>
		SignificantDigits,
		/// <summary>Numbers are rounded to the preset number of digits after decimal point. This method is normally used for displaying integer data, and raw data acquisition</summary>
		DigitsOfPrecision,
		// Named by 371's buffer warning and calibration details (numbers not in the tree: the next free values).
		CompactNotation,
		RecommendedPrecision,
		// 371's bridge offset value: the plain format with the digits given.
		Normal = None
	}
}
