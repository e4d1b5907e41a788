/*
 * A build queue job for a distribution, which spawns child component jobs as the build reports
 * progress on components. When the envoy references a DistributionDefinition, children are spawned
 * only for targets whose names match one of its member items. A child's output path starts as the
 * component subtype's top-level output path. If a member item selects a dependency target for the
 * same component definition, and that target's active configuration differs from the one being
 * built, the path is rebuilt from the active configuration's own output path.
 */
using System.Threading;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.SourceModel;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// A job for building a distribution.
    /// </summary>
    public abstract class DistributionJob : BuildQueueJobBase
    {
        /// <summary>
        /// The build name is the envoy's last name segment without its extension; for example,
        /// "Installer.dist" gives "Installer".
        /// </summary>
        protected DistributionJob(BuildQueueJobId buildQueueJobId, string outputFilePath, Envoy distributionEnvoy,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken, string outputType) : base(buildQueueJobId, outputFilePath, distributionEnvoy,
            LongPath.GetFileNameWithoutExtension(distributionEnvoy.Name.Last), cancellationTokenSource, progressToken, outputType)
        {
        }

        /// <summary>
        /// Restores a job from a parsed job element, so no build name is derived from the envoy
        /// here.
        /// </summary>
        protected DistributionJob(ParsedJobElement parsedJob, Envoy distributionEnvoy,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken, string outputType) : base(parsedJob, distributionEnvoy,
            cancellationTokenSource, progressToken, outputType)
        {
        }

        protected override bool RequiresLoadBeforeProgressedNotifications(ProgressTaskId taskId)
        {
            return ComponentBuildQueueJobUtilities.IsComponent(taskId.CompilableDefinitionNameForTaskItem);
        }

        protected override void SpawnChildJob(ProgressTaskId taskId, ProgressToken progressToken)
        {
            var qualifiedNameOfNewChild = taskId.CompilableDefinitionNameForTaskItem.SourceName;
            // A null envoy, or a reference that is not a DistributionDefinition, skips the member
            // filter, so any component task may spawn a child.
            var definition = AssociatedEnvoy?.ReferenceDefinition as DistributionDefinition;

            // Check if a reference for a build item is selected
            if (definition is not null)
            {
                // The child's qualified source name must equal a member item's dependency target
                // name; otherwise no child is created.
                if (!definition.MemberItems.Select(c => c.GetDependencyTargetName()).Any(c => c == qualifiedNameOfNewChild))
                    return;
            }

            // Non-component definitions never get a child job, even when they are listed as
            // members.
            if (ComponentBuildQueueJobUtilities.IsComponent(taskId.CompilableDefinitionNameForTaskItem))
            {
                ComponentBuildQueueJobUtilities.CreateChildComponentBuildQueueJob(this,
                    taskId.CompilableDefinitionNameForTaskItem, progressToken, GetOutputPathForChildComponentBuildJob);
            }
        }

        private string GetOutputPathForChildComponentBuildJob(ComponentConfiguration componentConfiguration,
            IBuildableComponentSubtype buildableComponentSubtype)
        {
            var definition = AssociatedEnvoy?.ReferenceDefinition as DistributionDefinition;
            // Default path, which is kept when there is no distribution definition, no matching
            // selection, or the same configuration.
            var outputPath = buildableComponentSubtype.GetOutputTopLevelFilePath(componentConfiguration);

            // Check if a different ComponentConfiguration is selected
            if (definition is not null)
            {
                // Member items without a selected dependency target are skipped, and the first
                // selection tied to the child's component definition wins.
                var selectedComponentConfiguration = definition.MemberItems
                    .Select(c => c.GetSelectedDependencyTarget())
                    .Where(c => c is not null)
                    .Where(c => ComponentEnvoyExtensions.GetAssociatedComponentDefinition(c) == componentConfiguration.ComponentDefinition)
                    .FirstOrDefault();

                if (selectedComponentConfiguration is not null)
                {
                    ComponentConfiguration activeComponentConfiguration;
                    // The model read lock is held only while the active configuration is read.
                    using (selectedComponentConfiguration.AcquireModelReadLock())
                        activeComponentConfiguration = selectedComponentConfiguration.GetActiveComponentConfiguration();

                    // When the active configuration is the one being built, the default path is
                    // kept.
                    if (activeComponentConfiguration != componentConfiguration)
                    {
                        var selectedOutputPath = ((IBuildableComponentSubtype)activeComponentConfiguration.ComponentSubtype)
                            .GetOutputTopLevelFilePath(activeComponentConfiguration);

                        // The active configuration's top-level output path becomes the base path,
                        // combined with the child's own configuration and subtype.
                        outputPath = ComponentTargetCompileFileHelpers.GetOutputFilePathForChildComponent(
                            componentConfiguration, buildableComponentSubtype, selectedOutputPath);
                    }
                }
            }

            return outputPath;
        }
    }
}
