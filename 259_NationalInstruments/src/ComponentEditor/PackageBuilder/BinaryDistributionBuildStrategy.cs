using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using System;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Represents the implementation of a binary build.
    /// </summary>
    public sealed class BinaryDistributionBuildStrategy : DistributionBuildStrategyBase
    {
        /// <summary>
        /// Builds out the contents of the distribution.
        /// </summary>
        /// <param name="distributionDefinition">Contains the descriptions about what to include in the distribution.</param>
        /// <param name="outputDirectory">Location to put resulting distribution.</param>
        /// <param name="distributionBuilder">Manages the state of building the distribution.</param>
        protected override async Task BuildDistributionContentsCoreAsync(DistributionDefinition distributionDefinition, string outputDirectory, DistributionBuilder distributionBuilder)
        {
            await BuildMembersAsync(distributionDefinition, distributionBuilder);
        }

        /// <summary>
        /// Verify that the given definition is valid for this output type.
        /// </summary>
        /// <param name="distributionDefinition">The distribution definition we are validating</param>
        /// <param name="distributionBuilder">The builder calling this validiation</param>
        /// <returns>Async task.</returns>
        protected override async Task VerifyMembersAreValidAsync(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // Verify there is exactly one top-level component dependency.
            if (!distributionDefinition.ComponentMemberItems.TryGetSingleElement(out var distributionMember))
            {
                // Binary distributions need exactly one component member. Zero or several report
                // this error and abort.
                distributionBuilder.AddErrorAndAbortBuild(LocalizedStrings.DistributionDocument_BinaryDistributionsRequireOnlyOneBuildableComponent);
            }

            // Verify the selected dependency is a buildable component.
            var isMemberBuildable = await IsMemberBuildableAsync(distributionMember);
            // A single component member that is not buildable gets the same message as a wrong
            // member count.
            if (!isMemberBuildable)
            {
                distributionBuilder.AddErrorAndAbortBuild(
                    LocalizedStrings.DistributionDocument_BinaryDistributionsRequireOnlyOneBuildableComponent);
            }
        }

        /// <summary>
        /// The member must already have a selected target. The base class checks resolution before
        /// calling validation.
        /// </summary>
        private static async Task<bool> IsMemberBuildableAsync(IDistributionMemberContent distributionMember)
        {
            var selectedTarget = distributionMember.GetSelectedDependencyTarget();
            using (await selectedTarget.LoadAsync())
            {
                // A missing active configuration gives false through the null-conditional, so the
                // member counts as not buildable instead of throwing.
                return ComponentExtensions.GetActiveComponentConfiguration(selectedTarget)?.ComponentSubtype is IBuildableComponentSubtype;
            }
        }

        private async Task BuildMembersAsync(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            var tasks = new List<Task>();
            // All member builds start before any is awaited, so they can run concurrently and all
            // report into the same builder.
            foreach (var member in distributionDefinition.MemberItems)
            {
                var contentType = member.GetMemberContentType();
                var strategy = contentType.CreateDistributionMemberBuildStrategy(distributionBuilder, member);
                var task = strategy.BuildAsync(distributionBuilder);
                tasks.Add(task);
            }

            // This waits for every member task. If any task faults, the exception is rethrown only
            // after all tasks have completed.
            await Task.WhenAll(tasks);

            // Member strategies record errors instead of throwing, so this is where those errors
            // fail the build.
            distributionBuilder.ThrowIfErrorsOrCanceled();
        }
    }
}
