namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Describes how a comment is attached to the diagram content
    /// </summary>
    public enum CommentAttachStyle
    {
        /// <summary>
        /// Free
        /// </summary>
        Free = 0,

        /// <summary>
        /// Reference
        /// </summary>
        Reference = 1,

        /// <summary>
        /// Relative
        /// </summary>
        Relative = 2,

        /// <summary>
        /// Obscure
        /// </summary>
        Obscure = 3,
    }
}
