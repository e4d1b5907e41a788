using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.ProjectExplorer.Design;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Component code for the support file distribution member content type content provider.
    /// </summary>
    [ExportDistributionMemberContentTypeContentProvider(
        "http://www.ni.com/GComponent.xsd",
        "SupportFile",
        "FilesDistributionGroupViewModel",
        typeof(SupportFileDistributionMemberContentType),
        "SupportFileDistributionMemberContentType_DisplayName",
        null,
        "ProjectExplorer/Images/ExternalDocument_16x16.png",
        "ProjectExplorer/Images/ExternalDocument_32x32.png",
        typeof(ProjectItemViewModel))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class SupportFileDistributionMemberContentTypeContentProvider : CommonSupportFileDistributionMemberContentTypeContentProvider
    {
        /// <inheritdoc />
        public override XName MemberContentTypeId => SupportFileDistributionMemberContentType.Identifier;
    }
}
