using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Metadata indicating whether an item may be a friend of a type.
    /// </summary>
    [MetadataViewImplementation(typeof(AllowableAsTypeFriendMetadataView))]
    public interface IAllowableAsTypeFriendMetadata
    {
        /// <summary>
        /// True if the item may be a friend of a type.
        /// </summary>
        bool AllowableAsTypeFriend { get; }
    }
}
