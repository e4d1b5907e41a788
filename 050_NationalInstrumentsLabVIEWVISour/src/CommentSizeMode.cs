namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Describes how the size of a comment is determined
    /// </summary>
    public enum CommentSizeMode
    {
        /// <summary>
        /// Auto
        /// </summary>
        Auto = 0,

        /// <summary>
        /// User
        /// </summary>
        User = 1,

        /// <summary>
        /// Collapsed
        /// </summary>
        Collapsed = 2,
    }
}
