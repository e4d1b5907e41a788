using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Represents a distribution member content type for a License
    /// </summary>
    [ExportDistributionMemberContentType(Id)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LicenseDistributionMemberContentType : DistributionMemberContentType
    {
        #region Id

        /// <summary>
        /// The unique identifier for the License distribution item type
        /// </summary>
        public const string Id = "License";
        #endregion
        #region Dependency Strategy Methods
        /// <summary>
        /// Gets the strategy that will dictate how the content type handles dependencies.
        /// </summary>
        /// <param name="distributionBuilder">The <see cref="DistributionBuilder"/> that will be used in the build.</param>
        /// <param name="member">The member that will be built.</param>
        /// <returns>Returns a build strategy for the specified distribution member.</returns>
        public override IDistributionMemberBuildStrategy CreateDistributionMemberBuildStrategy(DistributionBuilder distributionBuilder, IDistributionMemberContent member)
        {
            // License content is built like a support file. The cast requires the member to be a
            // DistributionMemberDependencySource.
            return new SupportFileDistributionMemberBuildStrategy((DistributionMemberDependencySource)member);
        }
        #endregion
    }
}
