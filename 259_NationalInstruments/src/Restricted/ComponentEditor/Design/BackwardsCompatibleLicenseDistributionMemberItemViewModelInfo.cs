using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.Design;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// <see cref="DistributionMemberItemViewModelInfo"/> for <see cref="FileMemberItemViewModel"/>
    /// with a custom <see cref="SupportFileMemberItemViewModelInfo.MemberContentTypeId"/>, registered
    /// for the <see cref="NationalInstruments.ComponentEditor.DistributionEditor.OtherFilesDistributionGroupViewModel"/>
    /// group.
    /// </summary>
    [PartMetadata("ExcludedIfFeatureToggle", "ComponentEditor.FeatureToggle.DistributionDocumentUxImprovements")]
    [ExportDistributionMemberItemGroupBinding("License", "OtherFilesDistributionGroupViewModel", FileExtension)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class BackwardsCompatibleLicenseDistributionMemberItemViewModelInfo : LicenseDistributionMemberItemViewModelInfo
    {
    }
}
