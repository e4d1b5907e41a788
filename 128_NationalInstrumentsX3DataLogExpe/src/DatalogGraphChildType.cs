namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// Defines the kinds of controls that need special translation to a target platform.
    /// </summary>
    public enum DatalogGraphChildType
    {
        /// <summary>
        /// Represents a control that is not one of the special types in this enum.
        /// </summary>
        None = 0,
        /// <summary>
        /// Represents an annotation, which is a graph text label.
        /// </summary>
        Annotation,
        /// <summary>
        /// Represents a plot cursor, which typically resides in a mini graph.
        /// </summary>
        MultiPlotCursor,
        /// <summary>
        /// Represents a range cursor, of which there are four.
        /// </summary>
        RangeCursor
    }
}
