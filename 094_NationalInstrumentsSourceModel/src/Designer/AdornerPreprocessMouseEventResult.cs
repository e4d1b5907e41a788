namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// From what should the mouse event be routed.
    /// </summary>
    public enum AdornerPreprocessMouseEventResult
    {
        /// <summary>
        /// Use the standard routing.
        /// </summary>
        None,

        /// <summary>
        /// The tool is targeted on the appropriate helper.
        /// </summary>
        Selected,

        /// <summary>
        /// Event should be completly discarded.
        /// </summary>
        Handled,
    }
}
