using NationalInstruments.Core;
using System;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// In memory representation of Build Queue cache file
    /// </summary>
    public class ParsedJobElement
    {
        /// <summary>
        /// Init the element
        /// </summary>
        /// <param name="buildQueueJobId">Job Id</param>
        /// <param name="isStale">Is stale</param>
        /// <param name="hasChild">has child</param>
        /// <param name="outputPath">output path</param>
        /// <param name="buildName">Build name</param>
        /// <param name="state">State</param>
        /// <param name="totalTime">Execution time</param>
        /// <param name="startTime">Start time</param>
        /// <param name="qualifiedName">Qualified name</param>
        /// <param name="qualifiedNameForHintEnvoy">Qualified name for hint enovy</param>
        public ParsedJobElement(BuildQueueJobId buildQueueJobId, bool isStale, bool hasChild, string outputPath, string buildName, JobState state, TimeSpan totalTime,
            DateTime startTime, QualifiedName qualifiedName, QualifiedName qualifiedNameForHintEnvoy)
        {
            // Plain immutable snapshot of one cached job. No argument is validated or copied here.
            BuildQueueJobId = buildQueueJobId;
            IsStale = isStale;
            HasChild = hasChild;
            OutputPath = outputPath;
            BuildName = buildName;
            State = state;
            TotalTime = totalTime;
            StartTime = startTime;
            QualifiedName = qualifiedName;
            // QualifiedNameForHintEnvoy identifies the envoy the job points to, which can differ
            // from QualifiedName.
            QualifiedNameForHintEnvoy = qualifiedNameForHintEnvoy;
        }

        /// <summary>
        /// Gets the build Id
        /// </summary>
        public BuildQueueJobId BuildQueueJobId { get; }

        /// <summary>
        /// Gets if the build is stale
        /// </summary>
        public bool IsStale { get; }

        /// <summary>
        /// Gets if the build has any sub build job
        /// </summary>
        public bool HasChild { get; }

        /// <summary>
        /// Gets the output path for the build job
        /// </summary>
        public string OutputPath { get; }

        /// <summary>
        /// Gets the build name
        /// </summary>
        public string BuildName { get; }

        /// <summary>
        /// Gets the state of the build job
        /// </summary>
        public JobState State { get; }

        /// <summary>
        /// Gets the total execution time for the build job
        /// </summary>
        public TimeSpan TotalTime { get; }

        /// <summary>
        /// Gets the start time for the build job
        /// </summary>
        public DateTime StartTime { get; }

        /// <summary>
        /// Gets the qualified name for the build job
        /// </summary>
        public QualifiedName QualifiedName { get; }

        /// <summary>
        /// Gets the qualified name for the envoy to which the build job points
        /// </summary>
        public QualifiedName QualifiedNameForHintEnvoy { get; }
    }
}
