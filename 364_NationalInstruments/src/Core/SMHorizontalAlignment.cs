namespace NationalInstruments.Core
{
    /// <summary>
    /// Alignment of text inside a rectangle, horizontally.
    /// </summary>
	public enum SMHorizontalAlignment
	{
        /// <summary>
        /// Left aligned.
        /// </summary>
		Left,
        /// <summary>
        /// Center aligned, horizontally.
        /// </summary>
		Center,
        /// <summary>
        /// Right aligned.
        /// </summary>
		Right,
	}
}
