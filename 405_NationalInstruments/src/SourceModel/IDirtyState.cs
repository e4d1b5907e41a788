namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Whether something has changes that are not saved.
    /// </summary>
    public interface IDirtyState
    {
        /// <summary>Gets whether there are changes that are not saved.</summary>
        bool IsDirty { get; }
    }
}
