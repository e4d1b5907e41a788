namespace NationalInstruments.Controls.Tables.Model
{
	/// <summary>Indicates a severity for a message.</summary>
	public enum MessageSeverity
	{
		/// <summary>The message is informational.</summary>
		Information = 0,
		/// <summary>The message is a warning.</summary>
		Warning = 1,
		/// <summary>The message is an error.</summary>
		Error = 2,
	}
}
