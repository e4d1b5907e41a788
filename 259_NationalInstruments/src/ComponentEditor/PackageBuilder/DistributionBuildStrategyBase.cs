using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Represents the implementation of a build for this distribution.
    /// </summary>
    public abstract class DistributionBuildStrategyBase : IDistributionBuildStrategy
    {
        /// <summary>
        /// Builds out the contents of the distribution.
        /// </summary>
        /// <param name="distributionDefinition">Contains the descriptions about what to include in the distribution.</param>
        /// <param name="outputDirectory">Location to put resulting distribution.</param>
        /// <param name="distributionBuilder">Manages the state of building the distribution.</param>
        public async Task BuildDistributionContentsAsync(DistributionDefinition distributionDefinition, string outputDirectory, DistributionBuilder distributionBuilder)
        {
            // Order matters. Resolution errors throw before validation, so later steps can rely on
            // every source-dependent member having a selected target.
            VerifyMembersAreResolved(distributionDefinition, distributionBuilder);

            // Validation runs before anything is built, so an invalid definition writes no
            // content.
            await VerifyMembersAreValidAsync(distributionDefinition, distributionBuilder);

            await BuildDistributionContentsCoreAsync(distributionDefinition, outputDirectory, distributionBuilder);
        }
        /// <summary>
        /// Builds out the contents of the distribution.
        /// </summary>
        /// <param name="distributionDefinition">Contains the descriptions about what to include in the distribution.</param>
        /// <param name="outputDirectory">Location to put resulting distribution.</param>
        /// <param name="distributionBuilder">Manages the state of building the distribution.</param>
        protected abstract Task BuildDistributionContentsCoreAsync(DistributionDefinition distributionDefinition, string outputDirectory, DistributionBuilder distributionBuilder);

        /// <summary>
        /// Verify that the given definition is valid for this output type.
        /// </summary>
        /// <param name="distributionDefinition">The distribution definition we are validating</param>
        /// <param name="distributionBuilder">The builder calling this validiation</param>
        /// <returns>Async task.</returns>
        protected abstract Task VerifyMembersAreValidAsync(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder);

        /// <summary>
        /// Verify that the given definition is groups can be involved in this build.
        /// </summary>
        /// <param name="distributionDefinition">The distribution definition we are validating</param>
        /// <param name="distributionBuilder">The builder calling this validation</param>
        public virtual void VerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
        }

        private static void VerifyMembersAreResolved(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // Only members with a source dependency are checked. Members without one are never
            // reported here.
            var unableToResolveMembers = distributionDefinition.MemberItems.Where(
                member => member.HasSourceDependency() && member.GetSelectedDependencyTarget() == null);

            // Every unresolved member is reported, not just the first, so one build run lists them
            // all.
            foreach (var member in unableToResolveMembers)
            {
                var errorMessage = member.GetUnableToResolveErrorMessage();
                distributionBuilder.AddError(errorMessage);
            }
            // The build stops here if any error has been recorded or cancellation was requested.
            distributionBuilder.ThrowIfErrorsOrCanceled();
        }
    }
}
