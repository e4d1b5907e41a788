using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Represents the content type of a distribution member that is a support file.
    /// </summary>
    [ExportDistributionMemberContentType(Id)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SupportFileDistributionMemberContentType : DistributionMemberContentType
    {
        /// <summary>
        /// The identifier this content type is registered with.
        /// </summary>
        public const string Id = "SupportFile";

        /// <inheritdoc/>
        public override IDistributionMemberBuildStrategy CreateDistributionMemberBuildStrategy(
            DistributionBuilder distributionBuilder,
            IDistributionMemberContent member)
        {
            return new SupportFileDistributionMemberBuildStrategy((DistributionMemberDependencySource)member);
        }
    }
}
