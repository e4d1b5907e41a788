namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Metadata view exposing the overload group of an export.
    /// </summary>
    public interface IOverloadGroupMetadataView
    {
        /// <summary>
        /// Gets the overload group.
        /// </summary>
        string OverloadGroup { get; }
    }
}
