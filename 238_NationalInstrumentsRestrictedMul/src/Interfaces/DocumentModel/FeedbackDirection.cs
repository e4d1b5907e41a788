namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel
{
    /// <summary>
    /// Represents the direction of the feedback in case of automatic feedback detection.
    /// </summary>
    public enum FeedbackDirection
    {
        /// <summary>
        /// Represents detected feedback that moves forward
        /// in the flow of the diagram.
        /// </summary>
        Forward,

        /// <summary>
        /// Represents detected feedback that moves backward
        /// in the flow of the diagram.
        /// </summary>
        Reverse
    }
}
