namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Options a merge script filter may offer (as a service of the filter) to the VI's merge script data services.
    /// </summary>
    public interface IMergeScriptFilterOptions
    {
        /// <summary>
        /// Gets a value indicating whether a merge places the contents of the merge source (its diagram's contents) instead
        /// of a call to it.
        /// </summary>
        bool PlaceMergeSourceContents { get; }
    }
}
