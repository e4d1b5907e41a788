namespace NationalInstruments.Core
{
    /// <summary>
    /// Specifies visibility of UI elements
    /// </summary>
	public enum SMVisibility
	{
        /// <summary>
        /// Default value. Element is visible.
        /// </summary>
		Visible,
        /// <summary>
        /// The element is not visible, but will be counted in size.
        /// </summary>
		Hidden,
        /// <summary>
        /// The element is not visible, and will not occupy space (in Auto layout panels).
        /// </summary>
		Collapsed,
        /// <summary>
        /// The element is hidden when it has nothing to show (362's digital axis labels).
        /// </summary>
		HideWhenEmpty,
		// named by 133's graph converter; number not in the tree
		Suppressed,
	}
}
