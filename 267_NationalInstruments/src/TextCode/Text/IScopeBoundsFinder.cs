namespace NationalInstruments.TextCode.Text
{
	/// <summary>
	/// Finds the bounds of a scope.
	/// </summary>
	public interface IScopeBoundsFinder
	{
		/// <summary>
		/// Gets the offsets of the scope at the reader position.
		/// </summary>
		ScopeBoundsData GetOffsets(ITextCodeTokenReader reader, IParseResult parseResult);
	}
}
