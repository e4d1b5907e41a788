using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Marks the member exported as being a value to represents a distribution member type,
    /// in addition to a metadata containing a unique id declared on it.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportDistributionMemberContentTypeAttribute : ExportAttribute, IDistributionMemberContentTypeMetadata
    {
        /// <summary>
        /// Exporting under the base type lets GetExports&lt;DistributionMemberContentType, ...&gt;
        /// find every member type. The id should be unique because lookup takes the first match.
        /// </summary>
        public ExportDistributionMemberContentTypeAttribute(string memberContentTypeId) : base(typeof(DistributionMemberContentType))
        {
            MemberContentTypeId = memberContentTypeId;
        }

        /// <summary>
        /// Gets the identifier of this member content type.
        /// </summary>
        public string MemberContentTypeId { get; private set; }
    }
}
