namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// When composing with several other I... interface all the features of a Read node are
    /// provided to MemoryRead. We want a nice simple way to expose the WritePoser in the UI for the
    /// MemoryRead element tool box
    /// </summary>
    public interface IReadPoser
    {
        /// <summary>
        /// Gets or sets the WritePoser.
        /// </summary>
        IWritePoser WritePoser { get; set; }
    }
}
