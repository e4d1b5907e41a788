/*
 * Registers a shared MEF export that supplies display content for the Eula member content type,
 * inheriting all behavior from the common support-file provider and overriding only the content
 * type identifier.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// The display name and the add-dialog search category use the same resource key, and both icon
    /// keys are null.
    /// </summary>
    [ExportDistributionMemberContentTypeContentProvider(SourceModel.GComponentSchema.XmlTargetNamespace, "Eula", "FilesDistributionGroupViewModel", typeof(EulaDistributionMemberContentTypeContentProvider), "DistributionMember_ContentType_Eula", "DistributionMember_ContentType_Eula", null, null)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class EulaDistributionMemberContentTypeContentProvider : CommonSupportFileDistributionMemberContentTypeContentProvider
    {
        /// <inheritdoc/>
        public override XName MemberContentTypeId => SourceModel.EulaDistributionMemberContentType.Identifier;
    }
}
