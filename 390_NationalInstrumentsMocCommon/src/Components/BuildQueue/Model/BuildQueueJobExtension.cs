using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Provides helper methods and constants for build queue jobs.
    /// </summary>
    public static class BuildQueueJobExtension
    {
        /// <summary>
        /// The prefix for the action being performed.
        /// </summary>
        public const string JobStateEnumPrefix = "JobState";

        /// <summary>
        /// The name of the spec property.
        /// </summary>
        public const string BuildSpecPropertyName = "BuildSpec";

        /// <summary>
        /// The name of the duration property.
        /// </summary>
        public const string DurationPropertyName = "Duration";
        
        /// <summary>
        /// Gets the name that should be used when grouping jobs together in the build queue for a given component configuration.
        /// </summary>
        /// <param name="componentConfiguration">The component configuration.</param>
        public static string GetBuildName(ComponentConfiguration componentConfiguration)
        {
            // Jobs are grouped by component name. Two configurations of the same component
            // therefore share one group in the queue.
            return componentConfiguration.ComponentDefinition.ComponentName;
        }

        /// <summary>
        /// Creates a build queue job Id provided by the host.
        /// </summary>
        /// <param name="currentBuildId">The current build Id.</param>
        /// <param name="rootBuildId">The root build Id.</param>
        internal static BuildQueueJobId CreateBuildQueueJobId(this BuildId currentBuildId, BuildId rootBuildId)
        {
            // The two-argument form lets a child build point back to the root build that started
            // it.
            return new BuildQueueJobId(currentBuildId, rootBuildId);
        }

        /// <summary>
        /// Creates a build queue job Id provided by the host.
        /// </summary>
        /// <param name="buildId">The build Id.</param>
        public static BuildQueueJobId CreateBuildQueueJobId(this BuildId buildId)
        {
            // A top-level build is its own root, so the current and root IDs are the same.
            return CreateBuildQueueJobId(buildId, buildId);
        }
    }
}
