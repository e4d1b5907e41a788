using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Helpers for .NET components for working with non-VI build queue nodes (components themselves)
    /// </summary>
    internal static class ComponentBuildQueueJobUtilities
    {
        /// <summary>
        /// Return whether or not the input definition is a component (.gcomp).
        /// </summary>
        /// <param name="name">Compilable definition name to test</param>
        /// <returns>True if this is a gcomp</returns>
        internal static bool IsComponent(CompilableDefinitionName name) => LongPath.GetExtension(name.SourceName.Last).Equals(".gcomp");

        /// <summary>
        /// Create an appropriate child build queue job based on a new child .gcomp build in the build queue
        /// </summary>
        /// <param name="parentJob">The parent job of the .gcomp in the build tree</param>
        /// <param name="childComponent">The .gcomp being compiled</param>
        /// <param name="progressToken">The ProgressToken needed to reflect the correct status in the build queue</param>
        /// <param name="calculateOutputPath">The method for calculating what the component output path is</param>
        internal static void CreateChildComponentBuildQueueJob(BuildQueueJobBase parentJob, CompilableDefinitionName childComponent,
            ProgressToken progressToken, Func<ComponentConfiguration, IBuildableComponentSubtype, string> calculateOutputPath)
        {
            // Takes the first envoy that resolves the name. An unresolvable name throws from
            // First().
            var componentEnvoy = GetComponentEnvoy(parentJob.AssociatedEnvoy.Project, childComponent);
            ChildBuildQueueJobCreationInfo componentJob = GetChildJobCreationInfoForComponent(parentJob, componentEnvoy, progressToken, calculateOutputPath);

            // Null means the active configuration is not buildable on the current target.
            if (componentJob == null)
            {
                // The component might not be buildable on the current target, in which case, we do not want to create a job for it at all.
                return;
            }

            // Returns null when a matching child already exists, and in that case its state is
            // left unchanged.
            var childBuildQueueJob = parentJob.CreateNewChildJobIfNotExisting(componentJob);
            if (childBuildQueueJob != null)
            {
                // All set to go.
                childBuildQueueJob.State = JobState.InProgress;
            }
        }

        private static Envoy GetComponentEnvoy(Project project, CompilableDefinitionName componentName)
        {
            Envoy envoy = null;
            using (project.AcquireModelReadLock())
            {
                // Resolve runs under the project's model read lock.
                envoy = project.Resolve(componentName.SourceName).First();
            }
            return envoy;
        }

        private static ChildBuildQueueJobCreationInfo GetChildJobCreationInfoForComponent(BuildQueueJobBase parentJob, 
            Envoy componentEnvoy, ProgressToken progressToken, Func<ComponentConfiguration, 
            IBuildableComponentSubtype, string> calculateOutputPath)
        {
            ComponentConfiguration config;
            // The configuration is read under the envoy lock. Its subtype and build id are read
            // under the configuration's own lock.
            using (componentEnvoy.AcquireModelReadLock())
            {
                config = ComponentEnvoyExtensions.GetActiveComponentConfiguration(componentEnvoy);
            }

            // Does the component support the compiling entirely on the build queue (and not have a level of indirection for a definite entity to compile) on the current target?
            // If not, then we might not want to care about it in the build queue just yet.
            if (config.IsBuildableOnCurrentTarget())
            {
                string buildTypeIdentifier;
                string outputFilePath;
                BuildId buildId;
                BuildQueueJobId jobId;
                using (config.AcquireModelReadLock())
                {
                    IComponentSubtype componentSubtype = config.ComponentSubtype;
                    buildTypeIdentifier = componentSubtype.XmlName;
                    // The cast assumes that a configuration buildable on the current target has an
                    // IBuildableComponentSubtype. Any other subtype throws InvalidCastException.
                    var buildableComponentSubtype = (IBuildableComponentSubtype)componentSubtype;
                    outputFilePath = calculateOutputPath(config, buildableComponentSubtype);
                    buildId = buildableComponentSubtype.CreateBuildId(config);
                }

                // The job id is scoped by the root job's RootBuildId, so every child in the same
                // tree shares that root.
                jobId = buildId.CreateBuildQueueJobId(parentJob.RootJob.BuildQueueJobId.RootBuildId);
                return new ChildBuildQueueJobCreationInfo(componentEnvoy, buildTypeIdentifier, jobId, outputFilePath, progressToken);
            }
            return null;
        }
    }
}
