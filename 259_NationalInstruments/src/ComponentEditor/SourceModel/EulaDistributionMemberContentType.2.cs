using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// a distribution member content type for EULAs
    /// </summary>
    [ExportDistributionMemberContentType(Id)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class EulaDistributionMemberContentType : DistributionMemberContentType
    {
        /// <summary>
        /// The id for this type.
        /// </summary>
        public const string Id = "Eula";

        /// <inheritdoc />
        public override bool HasInstallableLocation => false;

        /// <inheritdoc />
        public override IDistributionMemberBuildStrategy CreateDistributionMemberBuildStrategy(DistributionBuilder distributionBuilder, IDistributionMemberContent member)
        {
            // EULA content has no install location, but it is still built from a dependency source
            // member.
            return new EulaDistributionMemberBuildStrategy((DistributionMemberDependencySource)member);
        }
    }
}
