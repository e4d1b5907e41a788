using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// An owner of transaction tags.
    /// </summary>
    public interface ITagCollectionOwner
    {
        /// <summary>Gets the tags.</summary>
        TagCollection Tags { get; }
    }
}
