using System.ComponentModel.Composition;
using Foundation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// The metadata attribute to use when exporting the member type.
    /// </summary>
    [Preserve(AllMembers = true)]
    [MetadataAttribute]
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class ExportDistributionMemberContentTypeAttribute : ExportAttribute,
        IDistributionMemberContentTypeMetadata
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportDistributionMemberContentTypeAttribute"/> class.
        /// </summary>
        /// <param name="memberContentTypeId">The member content type id.</param>
        public ExportDistributionMemberContentTypeAttribute(string memberContentTypeId) : base(typeof(DistributionMemberContentType))
        {
            // This id is exposed as MEF metadata. Lookups match it against each member's
            // MemberContentTypeId.
            MemberContentTypeId = memberContentTypeId;
        }

        /// <inheritdoc />
        public string MemberContentTypeId { get; private set; }
    }
}
