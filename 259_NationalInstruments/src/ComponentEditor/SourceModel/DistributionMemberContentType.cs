using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.PackageManagement.SourceModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Base for each kind of distribution member. Subclasses are exported with
    /// ExportDistributionMemberContentType under a unique id.
    /// </summary>
    public abstract class DistributionMemberContentType
    {
        /// <summary>
        /// Creates an instance of an <see cref="IDistributionMemberBuildStrategy"/> appropriate for the
        /// <paramref name="member"/> given the distribution being built is described by <paramref name="distributionBuilder"/>.
        /// </summary>
        /// <param name="distributionBuilder">File builder for the distribution package being created.</param>
        /// <param name="member">Distribution member that requires a <see cref="IDistributionMemberBuildStrategy"/> instance.</param>
        public abstract IDistributionMemberBuildStrategy CreateDistributionMemberBuildStrategy(DistributionBuilder distributionBuilder, IDistributionMemberContent member);

        /// <summary>
        /// Gets a value indicating whether distribution builds should stage this member content to a temporary
        /// directory in preparation of being installed into an installer package or an add-on.
        /// </summary>
        public virtual bool HasInstallableLocation => true;

        /// <summary>
        /// Gets a value indicating whether this member content requires the development environment to perform a build
        /// action to complete a distribution operation, e.g. produce a binary build output configuration.
        /// </summary>
        public virtual bool IsBuildable => false;

        /// <summary>
        /// Gets a value indicating whether this member content should be included as an external file when building a distribution of content type add-on.
        /// </summary>
        public virtual bool ShouldIncludeAsExternalFileInAddon => false;

        /// <summary>
        /// By default, a content type contributes no dependencies and no messages. Only types that
        /// override this add to the aggregated result.
        /// </summary>
        public virtual Task<PackageDependencyCalculationResult> CalculatePackageDependenciesAsync(
            IEnumerable<IDistributionMemberContent> members,
            CancellationToken cancellationToken)
        {
            return Task.FromResult(new PackageDependencyCalculationResult());
        }
    }
}
