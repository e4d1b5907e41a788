namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>Describes the absolute pieces of timing for data.</summary>
    public sealed class TimingMetadata : ITimingMetadata
    {
        #region Construction

        /// <summary>Initializes a new instance of the <see cref="TimingMetadata"/> class with the specified timestamp.</summary>
        /// <param name="timestamp">The global timestamp exclusive to this data.</param>
        public TimingMetadata(PrecisionDateTime timestamp)
        {
            // The instance is immutable; the timestamp is set only here.
            Timestamp = timestamp;
        }

        #endregion // Construction

        /// <summary>
        /// Gets the global timestamp exclusive to this data.
        /// </summary>
        /// <value>Gets the global timestamp exclusive to this data.</value>
        public PrecisionDateTime Timestamp { get; }

    }
}
