/*
 * Immutable holder for the values ParseJobElement reads from a saved job element, with the output
 * path already made absolute; each property is set once by the constructor and has no setter.
 */
using NationalInstruments.Core;
using System;

namespace NationalInstruments.ComponentEditor.Design
{
    public class ParsedJobElement
    {
        public BuildQueueJobId BuildQueueJobId { get; }
        public bool HasChild { get; }
        public string OutputPath { get; }
        public string BuildName { get; }
        public JobState State { get; }
        /// <summary>
        /// Holds the value saved under the LastTotalTime tag.
        /// </summary>
        public TimeSpan TotalTime { get; }
        public QualifiedName QualifiedName { get; }

        public ParsedJobElement(BuildQueueJobId buildQueueJobId, bool hasChild, string outputPath, string buildName, JobState state, TimeSpan totalTime, QualifiedName qualifiedName)
        {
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
