/*
 * Marks a class as a MEF export of DistributionMemberItemGroupBinding whose metadata pairs a
 * member content type id with a group id and a file extension.
 */
using NationalInstruments.ComponentEditor.SourceModel;
using System;

namespace NationalInstruments.ComponentEditor.Design
{
    [global::Foundation.Preserve(AllMembers = true)]
    [global::System.ComponentModel.Composition.Metadata]
    [global::System.AttributeUsage(global::System.AttributeTargets.Class)]
    public sealed class ExportDistributionMemberItemGroupBindingAttribute : global::System.ComponentModel.Composition.ExportAttribute, IDistributionMemberItemGroupBinding, IDistributionMemberContentTypeMetadata
    {
        /// <summary>
        /// The two-argument form passes string.Empty as the extension, so FileExtension is null
        /// only when a caller passes null to the three-argument form.
        /// </summary>
        public ExportDistributionMemberItemGroupBindingAttribute(string memberContentTypeId, string groupId)
            : this(memberContentTypeId, groupId, string.Empty)
        { }

        public ExportDistributionMemberItemGroupBindingAttribute(string memberContentTypeId, string groupId, string fileExtension)
            : base(typeof(DistributionMemberItemGroupBinding))
        {
            GroupId = groupId;
            MemberContentTypeId = memberContentTypeId;
            FileExtension = fileExtension;
        }

        public string GroupId { get; }
        public string MemberContentTypeId { get; }
        public string FileExtension { get; }
    }
}
