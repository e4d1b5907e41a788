using System.ComponentModel.Composition;
using Foundation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Distribution member content type id meta-data.
    /// </summary>
    [MetadataViewImplementation(typeof(NationalInstruments.Restricted.ComponentEditor.SourceModel.DistributionMemberContentTypeMetadataView))]
    [Preserve(AllMembers = true)]
    public interface IDistributionMemberContentTypeMetadata
    {
        /// <summary>
        /// The type of this member
        /// </summary>
        string MemberContentTypeId { get; }
    }
}
