namespace NationalInstruments.Controls
{
    /// <summary>
    /// An enum for specifying the range of possible up and down button orientations.
    /// </summary>
    public enum ArrowDirection
    {
        /// <summary>
        /// Pointing upwards.
        /// </summary>
        Up,
        
        /// <summary>
        /// Pointing downwards.
        /// </summary>
        Down,

        /// <summary>
        /// Pointing right.
        /// </summary>
        Right,
        
        /// <summary>
        /// Pointing left.
        /// </summary>
        Left
    }
}
