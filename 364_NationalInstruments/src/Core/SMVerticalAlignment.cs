namespace NationalInstruments.Core
{
    /// <summary>
    /// Alignment of text inside a rectangle, vertically.
    /// </summary>
	public enum SMVerticalAlignment
	{
        /// <summary>
        /// Text aligned to the top.
        /// </summary>
		Top,
        /// <summary>
        /// Text aligned to the center, vertically.
        /// </summary>
		Center,
        /// <summary>
        /// Text aligned to the bottom.
        /// </summary>
		Bottom,
	}
}
