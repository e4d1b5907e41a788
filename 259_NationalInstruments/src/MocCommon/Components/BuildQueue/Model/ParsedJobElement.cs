using NationalInstruments.Core;
using System;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Represents an element in the job record
    /// </summary>
    public class ParsedJobElement
    {
        /// <summary>
        /// Job id
        /// </summary>
        public BuildQueueJobId BuildQueueJobId { get; }

        /// <summary>
        /// Indicates whether the job has child jobs
        /// </summary>
        public bool HasChild { get; }

        /// <summary>
        /// Output path
        /// </summary>
        public string OutputPath { get; }

        /// <summary>
        /// Build name
        /// </summary>
        public string BuildName { get; }

        /// <summary>
        /// Job state
        /// </summary>
        public JobState State { get; }

        /// <summary>
        /// Total time elapsed during builds
        /// </summary>
        public TimeSpan TotalTime { get; }

        /// <summary>
        /// Qualified name
        /// </summary>
        public QualifiedName QualifiedName { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ParsedJobElement(BuildQueueJobId buildQueueJobId, bool hasChild, string outputPath, string buildName,
            JobState state, TimeSpan totalTime, QualifiedName qualifiedName)
        {
            // Values are stored as given with no checks; the record only carries persisted job
            // data into RecoverJobCore, which passes TotalTime on as the recovered job's last
            // total time.
            BuildQueueJobId = buildQueueJobId;
            HasChild = hasChild;
            OutputPath = outputPath;
            BuildName = buildName;
            State = state;
            TotalTime = totalTime;
            QualifiedName = qualifiedName;
        }
    }
}
