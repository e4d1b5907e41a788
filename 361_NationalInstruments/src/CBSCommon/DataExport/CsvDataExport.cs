namespace NationalInstruments.CBSCommon.DataExport
{
	/// <summary>
	/// The decimal symbol that are supported to be exported in CSV format
	/// </summary>
	public enum SupportedCsvExportDecimalSymbol
	{
		/// <summary>
		/// The system default decimal symbol will be selected
		/// </summary>
		SystemDefault = 0,
		/// <summary>
		/// Comma will be used as the decimal symbol
		/// </summary>
		Comma = 1,
		/// <summary>
		/// Period will be used as the decimal symbol
		/// </summary>
		Period = 2
	}

	/// <summary>
	/// The date formats that are supported to be exported in CSV format
	/// </summary>
	public enum SupportedCsvExportDateFormat
	{
		/// <summary>
		/// The system default date format will be selected
		/// </summary>
		SystemDefault = 0,
		/// <summary>
		/// Month will be displayed first, followed by Day, followed by Year.
		/// </summary>
		MonthDayYear = 1,
		/// <summary>
		/// Day will be displayed first, followed by Month, followed by Year.
		/// </summary>
		DayMonthYear = 2,
		/// <summary>
		/// Year will be displayed first, followed by Month, followed by Day.
		/// </summary>
		YearMonthDay = 3
	}

	/// <summary>
	/// The separator characters that is supported to split two columns in a CSV file
	/// </summary>
	public enum SupportedCsvExportListSeparator
	{
		/// <summary>
		/// The system default separator will be selected
		/// </summary>
		SystemDefault = 0,
		/// <summary>
		/// Comma will be used to separate the columns
		/// </summary>
		CommaDelimited = 1,
		/// <summary>
		/// Semicolon will be used to separate the columns
		/// </summary>
		SemicolonDelimited = 2,
		/// <summary>
		/// Tab will be used to separate the columns
		/// </summary>
		TabDelimited = 3,
	}
}
