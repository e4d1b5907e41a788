namespace NationalInstruments.Design
{
    /// <summary>
    /// Enumeration defining the distribute operations that are supported in <see cref="DesignAligner"/>.
    /// </summary>
    public enum DistributeType
    {
        /// <summary>
        /// Distribute Top Edges.
        /// </summary>
        TopEdges,

        /// <summary>
        /// Distribute vertical centers.
        /// </summary>
        VerticalCenters,

        /// <summary>
        /// Distribute bottom edges.
        /// </summary>
        BottomEdges,

        /// <summary>
        /// Distribute vertical gap.
        /// </summary>
        VerticalGap,

        /// <summary>
        /// Distribute vertical compress.
        /// </summary>
        VerticalCompress,

        /// <summary>
        /// Distribute left edges.
        /// </summary>
        LeftEdges,

        /// <summary>
        /// Distribute horizontal centers.
        /// </summary>
        HorizontalCenters,

        /// <summary>
        /// Distribute right edges.
        /// </summary>
        RightEdges,

        /// <summary>
        /// Distribute horizontal gap.
        /// </summary>
        HorizontalGap,

        /// <summary>
        /// Distribute horizontal compress.
        /// </summary>
        HorizontalCompress
    }
}
