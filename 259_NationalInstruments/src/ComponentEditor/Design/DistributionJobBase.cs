using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Linq;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Distribution job is the base job representing a build of a Distribution
    /// </summary>
    public abstract class DistributionJobBase : BuildQueueJobBase
    {
        /// <summary>
        /// Distribution job ctor.
        /// </summary>
        /// <param name="buildQueueJobId">The build queue job id for this plugin's job.</param>
        /// <param name="outputFilePath">The output file path.</param>
        /// <param name="distributionEnvoy">The distribution envoy.</param>
        /// <param name="cancellationTokenSource">The cancellation token to be used for the job.</param>
        /// <param name="progressToken">The progress token to be used for the job.</param>
        /// <param name="outputType">Used by the build queue UI to show this job explaining what it is doing</param>
        protected DistributionJobBase(BuildQueueJobId buildQueueJobId, string outputFilePath, Envoy distributionEnvoy,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken,
            string outputType)
        : base(buildQueueJobId, outputFilePath, distributionEnvoy, LongPath.GetFileNameWithoutExtension(distributionEnvoy.Name.Last), cancellationTokenSource, progressToken, outputType)
        {
        }

        /// <summary>
        /// Distribution job ctor to be used for deserialization
        /// </summary>
        protected DistributionJobBase(BuildQueueJobId buildQueueJobId, bool hasChildJobs, string outputFilePath, Envoy distributionEnvoy,
            string buildName, JobState jobState, TimeSpan lastTotalTime,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken,
            string outputType)
            : base(buildQueueJobId, hasChildJobs, outputFilePath, distributionEnvoy, buildName, jobState, lastTotalTime, cancellationTokenSource, progressToken, outputType)
        {
        }

        /// <summary>
        /// Gets the output path for a distributable component build job contained within a filtered project build.
        /// </summary>
        /// <param name="componentConfiguration">The component configuration being built.</param>
        /// <param name="buildableComponentSubtype">a subtype of this component implementing IBuildableComponentSubType.</param>
        /// <remarks> Returns an absolute path to the expected output file so that job dependencies can use this output.</remarks>
        protected override string GetOutputPathForChildJob(ComponentConfiguration componentConfiguration, IBuildableComponentSubtype buildableComponentSubtype)
        {
            // Any job not backed by a binary distribution keeps the subtype's own output path.
            var distributionDefinition = AssociatedEnvoy?.ReferenceDefinition as DistributionDefinition;
            string outputFilePath = buildableComponentSubtype.GetOutputTopLevelFilePath(componentConfiguration);
            if (distributionDefinition?.ContentType == DistributionContentType.Binary)
            {
                // Only the first member's selected dependency target decides the configuration;
                // the remaining members are not consulted.
                var firstDistributionMemberComponent = distributionDefinition.ComponentMemberItems.FirstOrDefault();
                var configSelectedByDistribution = firstDistributionMemberComponent?.GetSelectedDependencyTarget();
                if (configSelectedByDistribution != null)
                {
                    ComponentConfiguration configToUseForOutputPath;
                    //  acquire read lock on DPP envoy model
                    using (configSelectedByDistribution.AcquireModelReadLock())
                    {
                        // The active configuration is read under the model read lock, and the
                        // value is used after the lock is released.
                        configToUseForOutputPath = configSelectedByDistribution.GetActiveComponentConfiguration();
                    }

                    //if the component configuration in the membership item is not the component configuration being built
                    //we must specify an expected output path for the distribution's child component build job. These
                    //contain all of the same code between them, but the file output of the membership config selected by the
                    //DPP points to the only copy of the file that actually exists.
                    if (configToUseForOutputPath != componentConfiguration)
                    {
                        // The cast assumes every subtype of the selected configuration is
                        // buildable; any other subtype throws here.
                        var unexpectedOutputFilePath = ((IBuildableComponentSubtype)configToUseForOutputPath.ComponentSubtype).GetOutputTopLevelFilePath(configToUseForOutputPath);
                        outputFilePath = ComponentTargetCompileFileHelpers.GetOutputFilePathForChildComponent(componentConfiguration, buildableComponentSubtype, unexpectedOutputFilePath);
                    }
                }
            }
            return outputFilePath;
        }
    }
}
