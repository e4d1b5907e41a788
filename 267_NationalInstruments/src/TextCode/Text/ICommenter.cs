namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Describes how code is commented out.
	/// </summary>
	public interface ICommenter
	{
		/// <summary>
		/// Gets the delimiter that starts a comment.
		/// </summary>
		string StartDelimiter { get; }
	}
}
