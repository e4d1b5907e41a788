namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// The severity of a parser error.
	/// </summary>
	public enum ErrorLevel
	{
		/// <summary> An error.</summary>
		Error = 0,

		/// <summary> A warning.</summary>
		Warning = 1,

		/// <summary> A message.</summary>
		Message = 2,
	}
}
