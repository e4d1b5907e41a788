/*
 * Runs a fixed three-step distribution build for subclasses. BuildDistributionContentsAsync first
 * checks that every member with a source dependency resolves to a target. It then awaits the
 * subclass's member validation, and only then awaits the subclass's content build. The resolution
 * check records one error per unresolved member on the DistributionBuilder and then calls
 * ThrowIfErrorsOrCanceled, so the later steps run only when that call returns. VerifyBuildIsValid
 * is a separate virtual hook that does nothing here and is not called by this class.
 */
using NationalInstruments.ComponentEditor.SourceModel;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// This strategy implements validation common to all distribution/packaging scenarios.
    /// </summary>
    public abstract class DistributionBuildStrategyBase : IDistributionBuildStrategy
    {
        protected abstract Task BuildDistributionContentsAsyncCore(DistributionDefinition distributionDefinition, string outputDirectory, DistributionBuilder distributionBuilder);

        protected abstract Task VerifyMembersAreValidAsync(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder);

        /// <summary>
        /// The synchronous resolution check runs first and can end the build by throwing before
        /// either abstract step starts. Subclasses can therefore rely on every source-dependent
        /// member having a selected target when validation and building run.
        /// </summary>
        public async Task BuildDistributionContentsAsync(DistributionDefinition distributionDefinition, string outputDirectory, DistributionBuilder distributionBuilder)
        {
            VerifyMembersAreResolved(distributionDefinition, distributionBuilder);
            await VerifyMembersAreValidAsync(distributionDefinition, distributionBuilder);
            await BuildDistributionContentsAsyncCore(distributionDefinition, outputDirectory, distributionBuilder);
        }

        /// <summary>
        /// Implementers of this method should verify that the build preconditions are satisified
        /// for the distribution they are implementing.
        /// </summary>
        public virtual void VerifyBuildIsValid(
            DistributionDefinition distributionDefinition,
            DistributionBuilder distributionBuilder)
        {
        }

        /// <summary>
        /// Ensures that all members which are targeting source dependencies actually have target dependencies which can be found on disk.
        /// </summary>
        private static void VerifyMembersAreResolved(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            foreach (var unresolvedMember in distributionDefinition.MemberItems.Where(
                member => member.HasSourceDependency() && member.GetSelectedDependencyTarget() == null))
            {
                var unresolvedMemberDependencyTargetName = unresolvedMember.GetDependencyTargetName();
                var unresolvedMemberName = unresolvedMemberDependencyTargetName.Last;
                // A component member's error names both the member and its component. The
                // component name is the second identifier (index 1) of the dependency target name,
                // so identifiers [x, Comp, File] report File and Comp. A target name with fewer
                // than two identifiers makes ElementAt throw.
                if (unresolvedMember.IsComponentMember())
                {
                    var unresolvedComponentName = unresolvedMemberDependencyTargetName.Identifiers.ElementAt(1);
                    distributionBuilder.AddError(Resources.LocalizedStrings.DistributionDocument_UnableToResolveTargetedMember, unresolvedMemberName, unresolvedComponentName);
                }
                else
                {
                    distributionBuilder.AddError(Resources.LocalizedStrings.DistributionDocument_UnableToResolveMember, unresolvedMemberName);
                }
            }

            // This is called once, after every member has been checked, so all unresolved members
            // are reported together instead of stopping at the first one.
            distributionBuilder.ThrowIfErrorsOrCanceled();
        }
    }
}
