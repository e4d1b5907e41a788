namespace NationalInstruments.Config.Controls
{
	// This IS used in the CSharp code!
	// Do NOT change the name or add/remove entries without updating all the other systems!
	public enum TextBoxFilterType
	{
		/// <summary>
		/// Any value can be entered.
		/// </summary>
		None = 0,

		/// <summary>
		/// Only positive integer values can be entered.
		/// </summary>
		PositiveInteger = 1,

		/// <summary>
		/// Only positive decimal values can be entered.
		/// </summary>
		PositiveDecimal = 2,

		/// <summary>
		/// Only integer values can be entered.
		/// </summary>
		Integer = 3,

		/// <summary>
		/// Only decimal values can be entered.
		/// </summary>
		Decimal = 4,

		/// <summary>
		/// Only alphabetic values can be entered.
		/// </summary>
		Alpha = 5,
	}
}
