namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Ways in which elements can be arranged.
    /// </summary>
    public enum ArrangeType
    {
        /// <summary>
        /// Arrange vertically.
        /// </summary>
        Vertical,

        /// <summary>
        /// Arrange horizontally.
        /// </summary>
        Horizontal,

        /// <summary>
        /// Arrange vertically, centered.
        /// </summary>
        VerticalCentered,

        /// <summary>
        /// Arrange horizontally, centered.
        /// </summary>
        HorizontalCentered,
    }
}
