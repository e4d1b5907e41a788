using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.Design;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// Backwards compatible support for adding conversions to the OtherFiles table in the distribution document
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExcludedIfFeatureToggle", "ComponentEditor.FeatureToggle.DistributionDocumentUxImprovements")]
    [ExportDistributionMemberItemGroupBinding("Conversion",
        "OtherFilesDistributionGroupViewModel", FileExtension)]
    internal class BackwardsCompatibleConversionDistributionMemberItemViewModelInfo : ConversionDistributionMemberItemViewModelInfo
    { }
}
