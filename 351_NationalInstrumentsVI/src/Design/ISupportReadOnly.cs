namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Used by elements in the VI property tool box that support being put in read only mode
    /// </summary>
    public interface ISupportReadOnly
    {
        /// <summary>
        /// Can this tool box update it's editability
        /// </summary>
        bool CanUpdateIsReadOnly { get; }

        /// <summary>
        /// If the tool tool box is in read only
        /// </summary>
        bool IsReadOnly { get; set; }
    }
}
