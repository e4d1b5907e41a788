namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a UdrPropertyNodeFilter that includes all properties regardless of whether or not they were filtered to be treated otherwise.
    /// This allows a UDR with an associated VI to always show all properties while still having an enum attached to it, without having to delete the VI.
    /// </summary>
    public class UdrAllPropertiesPropertyNodeFilter : UdrPropertyNodeFilter
    {
        /// <inheritdoc/>
        public UdrAllPropertiesPropertyNodeFilter() : base("UDR_DefaultAllFilterID")
        {
            // The base constructor that takes an identifier leaves IncludeAllProperties false, so
            // it must be set here.
            IncludeAllProperties = true;
        }
    }
}
