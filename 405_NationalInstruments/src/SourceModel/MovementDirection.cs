namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The directions in which elements may be moved to make space.
    /// </summary>
    public enum MovementDirection
    {
        /// <summary>Left or right.</summary>
        LeftRight,

        /// <summary>Up or down.</summary>
        UpDown
    }
}
