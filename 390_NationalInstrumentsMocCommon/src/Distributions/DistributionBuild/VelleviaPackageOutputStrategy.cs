/*
 * Builds packages, optionally publishing them to a feed: after the base Vellevia steps comes one
 * output-construction step that builds the EULA packages and the package. A feed step is added
 * only when the definition has add-to-feed enabled. The definition is read under its model read
 * lock while the steps are generated, so the feed location is captured at that moment and passed
 * to the feed step. Validation adds feed-location checks to the base ones, and these apply only
 * while add-to-feed is on.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.Core.IO;
using System.Globalization;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    internal class VelleviaPackageOutputStrategy : VelleviaDistributionOutputStrategy
    {
        public VelleviaPackageOutputStrategy(VelleviaPackageAgentType agentType)
            : base(agentType)
        {
        }

        public override IEnumerable<IDistributionBuildStep> GenerateBuildSteps(DistributionBuildState state)
        {
            // The base steps are materialized first so the package group can be appended after
            // them.
            var buildSteps = base.GenerateBuildSteps(state).ToList();

            var velleviaPackageBuildSteps = new List<IDistributionBuildStep>();
            velleviaPackageBuildSteps.Add(new BuildVelleviaEulaPackagesDistributionBuildStep());
            velleviaPackageBuildSteps.Add(new BuildVelleviaPackageDistributionBuildStep());

            // The definition is reached through the build state's builder.
            var distributionDefinition = state.GetDistributionBuilder().DistributionDefinition;
            using (distributionDefinition.AcquireModelReadLock())
            {
                // The feed location is read only when publishing is enabled; otherwise no feed
                // step is created and the group holds two steps.
                if (distributionDefinition.DistributionOutput.GetAddToFeedOnBuild())
                {
                    velleviaPackageBuildSteps.Add(new AddPackagesToFeedDistributionBuildStep(
                        distributionDefinition.DistributionOutput.GetFeedLocation()));
                }
            }

            // All package steps, including the optional feed step, go into one composite step in
            // the OutputConstruction phase.
            buildSteps.Add(new SequentialDistributionBuildStep(DistributionBuildPhases.OutputConstruction, velleviaPackageBuildSteps));
            return buildSteps;
        }

        protected override void OnVerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            base.OnVerifyBuildIsValid(distributionDefinition, distributionBuilder);
            CheckForInvalidFeedLocation(distributionDefinition, distributionBuilder);
        }

        private static void CheckForInvalidFeedLocation(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // With add-to-feed off, the feed location is not validated at all, whatever it
            // contains.
            if (distributionDefinition.DistributionOutput.GetAddToFeedOnBuild())
            {
                var feedLocation = distributionDefinition.DistributionOutput.GetFeedLocation();
                // The checks run in order and return on the first failure, so at most one
                // feed-location error is reported; for example "   " stops here with the
                // empty-location error.
                if (string.IsNullOrWhiteSpace(feedLocation))
                {
                    distributionBuilder.ErrorsProvider.AddError(LocalizedStrings.DistributionDocument_EmptyFeedLocation);
                    return;
                }

                // A location containing characters that FilterOutInvalidPaths strips no longer
                // equals the filtered result, so any such character is reported here.
                string filteredStr = DistributionDefinition.FilterOutInvalidPaths(feedLocation);
                if (feedLocation != filteredStr)
                {
                    distributionBuilder.ErrorsProvider.AddError(
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.DistributionDocument_InvalidCharsInFeedLocation));
                    return;
                }

                // A relative location such as "feeds\main" is rejected, since the feed must be
                // given as a rooted path.
                if (!LongPath.IsPathRooted(feedLocation))
                {
                    distributionBuilder.ErrorsProvider.AddError(
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.DistributionDocument_InvalidRelativeFeedLocation));
                    return;
                }

                // PathNameEquals is used to compare the feed location with the output directory,
                // and publishing the feed into the output directory itself is rejected.
                if (LongPath.PathNameEquals(feedLocation, distributionDefinition.OutputDirectory))
                {
                    distributionBuilder.ErrorsProvider.AddError(
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.DistributionDocument_FeedLocationCannotBeSameAsOutputDirectory));
                }
            }
        }
    }
}
