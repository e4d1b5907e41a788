namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a class that can be set to read only.
    /// </summary>
    public interface ISupportReadOnly
    {
        /// <summary>
        /// Gets a value indicating whether <see cref="IsReadOnly"/> can be updated.
        /// </summary>
        bool CanUpdateIsReadOnly { get; }

        /// <summary>
        /// Gets/Sets whether the element is read only.
        /// </summary>
        bool IsReadOnly { get; set; }
    }
}
