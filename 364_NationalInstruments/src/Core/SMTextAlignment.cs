namespace NationalInstruments.Core
{
    /// <summary>
    /// The text alignment relative to the text box.
    /// </summary>
	public enum SMTextAlignment
	{
        /// <summary>
        /// Text is aligned to the left.
        /// </summary>
		Left,
        /// <summary>
        /// Text is aligned to the right.
        /// </summary>
		Right,
        /// <summary>
        /// Text is aligned to the center.
        /// </summary>
		Center,
        /// <summary>
        /// Text is justified.
        /// </summary>
		Justify,
		// 362's LED model aligns its text to the top.
		Top
	} 
}
