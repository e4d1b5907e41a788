using System;
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Marks a type that implements IDistributionMemberItemGroupBinding,
    /// for exporting.
    /// </summary>
    [PreserveAttribute(AllMembers = true)]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportDistributionMemberItemGroupBindingAttribute : ExportAttribute, IDistributionMemberItemGroupBinding
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="memberContentTypeId">This is what distribution member can be
        /// put into the group.</param>
        /// <param name="groupId">This member will be placed into the item group with the
        /// matching id.</param>
        public ExportDistributionMemberItemGroupBindingAttribute(string memberContentTypeId, string groupId)
            : this(memberContentTypeId, groupId, string.Empty)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="memberContentTypeId">This is what distribution member can be
        /// put into the group.</param>
        /// <param name="groupId">This member will be placed into the item group with the
        /// matching id.</param>
        /// <param name="fileExtension">The file extension for XML documents associated with this
        /// content type.</param>
        public ExportDistributionMemberItemGroupBindingAttribute(string memberContentTypeId, string groupId, string fileExtension)
            : base(typeof(DistributionMemberItemGroupBinding))
        {
            // The two-argument constructor stores string.Empty as the extension, never null. MEF
            // publishes these three properties as export metadata under the
            // DistributionMemberItemGroupBinding contract type.
            GroupId = groupId;
            MemberContentTypeId = memberContentTypeId;
            FileExtension = fileExtension;
        }

        /// <summary>
        /// Gets the group ID.
        /// </summary>
        public string GroupId { get; }

        /// <summary>
        /// Gets the member content type Id.
        /// </summary>
        public string MemberContentTypeId { get; }

        /// <summary>
        /// Gets the file extension.
        /// </summary>
        public string FileExtension { get;  }
    }
}
