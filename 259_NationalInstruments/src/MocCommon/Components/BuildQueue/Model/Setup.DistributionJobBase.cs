/*
 * Shared base for distribution build jobs. A new job is named after the last segment of the
 * distribution envoy's name, without its extension. The class also decides where each child
 * component job writes its output. Normally that is the subtype's own top-level output path. For a
 * binary distribution whose first member item resolves to a component with a different active
 * configuration, it is a path derived from that component's system assembly output instead.
 */
using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    public abstract class DistributionJobBase : BuildQueueJobBase
    {
        protected DistributionJobBase(BuildQueueJobId buildQueueJobId, string outputFilePath, Envoy distributionEnvoy,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, string outputType)
            : base(buildQueueJobId, outputFilePath, distributionEnvoy, LongPath.GetFileNameWithoutExtension(distributionEnvoy.Name.Last), cancellationTokenSource, progressToken, outputType)
        {
        }

        protected DistributionJobBase(BuildQueueJobId buildQueueJobId, bool hasChildJobs, string outputFilePath,
            Envoy distributionEnvoy, string buildName, JobState jobState, TimeSpan lastTotalTime,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, string outputType)
            : base(buildQueueJobId, hasChildJobs, outputFilePath, distributionEnvoy, buildName, jobState, lastTotalTime, cancellationTokenSource, progressToken, outputType)
        {
        }

        protected override string GetOutputPathForChildJob(ComponentConfiguration componentConfiguration, IBuildableComponentSubtype buildableComponentSubtype)
        {
            // This is null when the job has no envoy or when its definition isn't a distribution;
            // in that case the default path is returned unchanged.
            DistributionDefinition distributionDefinition = this.AssociatedEnvoy?.ReferenceDefinition as DistributionDefinition;
            string outputFilePath = buildableComponentSubtype.GetOutputTopLevelFilePath(componentConfiguration);

            if (distributionDefinition != null
                && distributionDefinition.ContentType == DistributionContentType.Binary)
            {
                // If we can use the configured element for distribution, make sure the system assembly is the source
                Envoy targetEnvoy = distributionDefinition.ComponentMemberItems.FirstOrDefault()?.GetSelectedDependencyTarget();
                if (targetEnvoy != null)
                {
                    ComponentConfiguration targetConfiguration;
                    // The active configuration is read under the target's model read lock, which
                    // is released before any path is computed.
                    using (targetEnvoy.AcquireModelReadLock())
                    {
                        targetConfiguration = ComponentEnvoyExtensions.GetActiveComponentConfiguration(targetEnvoy);
                    }

                    // When the target's configuration is the child's own, the default path already
                    // applies. Otherwise the child path is built from the target's system assembly
                    // output; the cast throws if that subtype isn't buildable.
                    if (targetConfiguration != componentConfiguration)
                    {
                        string childSystemAssemblyPath = ((IBuildableComponentSubtype)targetConfiguration.ComponentSubtype).GetOutputTopLevelFilePath(targetConfiguration);
                        outputFilePath = ComponentTargetCompileFileHelpers.GetOutputFilePathForChildComponent(componentConfiguration, buildableComponentSubtype, childSystemAssemblyPath);
                    }
                }
            }

            return outputFilePath;
        }
    }
}
