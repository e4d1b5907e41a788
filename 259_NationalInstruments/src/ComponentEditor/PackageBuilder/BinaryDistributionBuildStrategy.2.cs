using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Build strategy for binary distribution contents
    /// </summary>
    public sealed class BinaryDistributionBuildStrategy : DistributionBuildStrategyBase
    {
        /// <summary>
        /// Does the actual work of building the distribution member items
        /// </summary>
        protected override async Task BuildDistributionContentsAsyncCore(DistributionDefinition distributionDefinition, string outputDirectory, DistributionBuilder distributionBuilder)
        {
            // Binary distribution outputs only allow one subvi to be selected, any other number is an error.
            await BuildMembersAsync(distributionDefinition, distributionBuilder).ConfigureAwait(true);
        }

        /// <summary>
        /// Verify the distribution items are valid
        /// </summary>
        protected override async Task VerifyMembersAreValidAsync(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // Assigned by TryGetSingleElement below; when there is not exactly one member it may
            // not hold a usable value.
            IDistributionMemberContent distributionMember;
            if (!distributionDefinition.ComponentMemberItems.TryGetSingleElement(out distributionMember))
            {
                // We don't have exactly one member item, which is required for binary outputs
                distributionBuilder.AddErrorAndAbortBuild(LocalizedStrings.DistributionDocument_BinaryDistributionsRequireOnlyOneBuildableComponent);
            }

            // Only reached with a usable member if AddErrorAndAbortBuild above ends the
            // verification, so both checks share one error message.
            if (!await IsMemberBuildableAsync(distributionMember))
            {
                // We don't have a buildable member item, which is required for binary outputs
                distributionBuilder.AddErrorAndAbortBuild(LocalizedStrings.DistributionDocument_BinaryDistributionsRequireOnlyOneBuildableComponent);
            }
        }

        private static async Task<bool> IsMemberBuildableAsync(IDistributionMemberContent distributionMember)
        {
            // Buildability is judged on the selected dependency target, not the member itself.
            var selectedTarget = distributionMember.GetSelectedDependencyTarget();
            // The target is loaded so its active configuration can be read, and it is disposed
            // once the check returns.
            using (var component = (await selectedTarget.LoadAsync()))
            {
                // A missing active configuration counts as not buildable.
                return selectedTarget.GetActiveComponentConfiguration()?.ComponentSubtype is IBuildableComponentSubtype;
            }
        }

        private async Task BuildMembersAsync(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // All member builds are started before any is awaited, so they run in parallel.
            var memberBuildTasks = new List<Task>();
            foreach (var distributionMemberItem in distributionDefinition.MemberItems)
            {
                // Each member's content type supplies its own build strategy.
                Task? memberBuildOperation = distributionMemberItem.GetMemberContentType().CreateDistributionMemberBuildStrategy(distributionBuilder, distributionMemberItem).BuildAsync(distributionBuilder);

                memberBuildTasks.Add(memberBuildOperation);
            }

            // Waits for every member build even if some fail, so all of them can record their
            // errors first.
            await Task.WhenAll(memberBuildTasks).ConfigureAwait(true);

            // Turns any recorded error or a cancellation into a failed build once all members have
            // finished.
            distributionBuilder.ThrowIfErrorsOrCanceled();
        }
    }
}
