namespace NationalInstruments.Core
{
    /// <summary>
    /// Specifies possible sides that can be in focus
    /// </summary>
    public enum RectangleSide
    {
        /// <summary>
        /// No focus on any side
        /// </summary>
        None=0,
        /// <summary>
        /// The top side is sizeable
        /// </summary>
        Top = 1,
        /// <summary>
        /// The left side is sizeable
        /// </summary>
        Left = 2,
        /// <summary>
        /// The bottom side is sizeable
        /// </summary>
        Bottom = 3,
        /// <summary>
        /// The right side is sizeable
        /// </summary>
        Right = 4,

    };
}
