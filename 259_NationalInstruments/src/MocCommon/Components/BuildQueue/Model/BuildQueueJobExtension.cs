/*
 * Provides property-name constants and small helpers for build queue jobs: the build name of a
 * component configuration and the construction of BuildQueueJobId values.
 */
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core.ResourceHelpers;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    public static class BuildQueueJobExtension
    {
        public const string JobStateEnumPrefix = "JobState";
        public const string NamePropertyName = "Name";
        public const string BuildSpecPropertyName = "BuildSpec";
        public const string BuildServerPropertyName = "Server";
        public const string TypePropertyName = "Type";
        public const string ViewModelStatePropertyName = "State";
        public const string StatusPropertyName = "Status";
        public const string DurationPropertyName = "Duration";

        public static string GetBuildName(this ComponentConfiguration componentConfiguration)
        {
            return componentConfiguration.ComponentDefinition.ComponentName;
        }

        internal static BuildQueueJobId CreateBuildQueueJobId(BuildId currentBuildId, BuildId rootBuildId)
        {
            return new BuildQueueJobId(currentBuildId, rootBuildId);
        }

        /// <summary>
        /// Uses the same BuildId as both current and root id, so the job is its own root;
        /// JobList.Load keeps such a job because its root id is in the set of loaded current ids.
        /// </summary>
        public static BuildQueueJobId CreateBuildQueueJobId(BuildId buildId)
        {
            return CreateBuildQueueJobId(buildId, buildId);
        }
    }
}
