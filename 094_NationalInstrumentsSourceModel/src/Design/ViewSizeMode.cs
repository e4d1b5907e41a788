namespace NationalInstruments.SourceModel.Design
{
    /// <summary>
    /// Determines how the size of a view is established.
    /// </summary>
    public enum ViewSizeMode
    {
        /// <summary>
        /// The view has a fixed size.
        /// </summary>
        StaticSized,

        /// <summary>
        /// The model determines the size of the view.
        /// </summary>
        ModelControlsSize,

        /// <summary>
        /// The view determines its own size.
        /// </summary>
        ViewControlsSize,
    }
}
