using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.PackageManagement;
using System.ComponentModel.Composition;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// A DistributionMemberContentType for the distribution builder
    /// </summary>
    [ExportDistributionMemberContentType(Id)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SupportFileDistributionMemberContentType : DistributionMemberContentType
    {
        /// <summary>
        /// Identifier for <see cref="SupportFileDistributionMemberContentType" />.
        /// </summary>
        public const string Id = "SupportFile";

        /// <summary>
        /// Creates the DistributionMemberBuildStrategy to use for this distribution member content type instance
        /// </summary>
        /// <param name="distributionBuilder">The DistributionBuilder</param>
        /// <param name="member">member</param>
        /// <returns><see cref="SupportFileDistributionMemberBuildStrategy" /></returns>
        public override IDistributionMemberBuildStrategy CreateDistributionMemberBuildStrategy(DistributionBuilder distributionBuilder, IDistributionMemberContent member)
        {
            // The member must be a DistributionMemberDependencySource, or this cast throws
            // InvalidCastException.
            return new SupportFileDistributionMemberBuildStrategy((DistributionMemberDependencySource)member);
        }
    }
}
