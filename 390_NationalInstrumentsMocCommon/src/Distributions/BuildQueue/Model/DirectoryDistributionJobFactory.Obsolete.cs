/*
 * Adds a CreateJob overload that takes a build name and a composition host instead of an envoy,
 * and builds a directory distribution job from a newly made parsed job record. Unlike the envoy
 * overload, it reads no distribution definition and checks no output type.
 */
using System;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using ParsedJobElement = NationalInstruments.MocCommon.Components.BuildQueue.Model.ParsedJobElement;

namespace NationalInstruments.MocCommon.Distributions.BuildQueue.Model
{
    partial class DirectoryDistributionJobFactory
    {
        [Obsolete("This constructor should be removed.")]
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host)
        {
            // The record starts the job as NotStarted, with zero elapsed time, the current UTC
            // time, both flags false and empty qualified names. The job gets a null envoy, so it
            // has no distribution definition behind it.
            return new DirectoryDistributionJob(
                new ParsedJobElement(buildQueueJobId, false, false, outputPath, buildName, JobState.NotStarted, TimeSpan.Zero, DateTime.UtcNow, QualifiedName.Empty, QualifiedName.Empty),
                null,
                cancellationTokenSource,
                progressToken);
        }
    }
}
