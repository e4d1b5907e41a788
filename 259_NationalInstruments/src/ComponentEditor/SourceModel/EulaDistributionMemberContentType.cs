/*
 * Registers the shared "Eula" member content type, which builds its members through the EULA
 * strategy and is not staged for installation.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;

// ReSharper disable once CheckNamespace
namespace NationalInstruments.ComponentEditor.SourceModel
{
    [ExportDistributionMemberContentType(Id)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class EulaDistributionMemberContentType : DistributionMemberContentType
    {
        public const string Id = "Eula";

        /// <summary>
        /// Distribution builds do not stage EULA members to a temporary directory.
        /// </summary>
        public override bool HasInstallableLocation => false;

        public override IDistributionMemberBuildStrategy CreateDistributionMemberBuildStrategy(DistributionBuilder distributionBuilder, IDistributionMemberContent member)
        {
            // The cast requires the member to be a DistributionMemberDependencySource.
            return new EulaDistributionMemberBuildStrategy((DistributionMemberDependencySource)member);
        }
    }
}
