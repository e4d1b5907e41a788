/*
 * Adds a CreateJob overload that takes a build name and a composition host, and builds an
 * installer distribution job from a newly made parsed job record. It gives the job a null envoy
 * and runs none of the definition or output-type checks of the envoy overload.
 */
using System;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using ParsedJobElement = NationalInstruments.MocCommon.Components.BuildQueue.Model.ParsedJobElement;

namespace NationalInstruments.MocCommon.Distributions.BuildQueue.Model
{
    partial class NiPackageInstallerDistributionJobFactory
    {
        [Obsolete("This constructor should be removed.")]
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host)
        {
            // The record starts the job NotStarted, with zero elapsed time, the current UTC time,
            // two false flags and empty qualified names.
            return new NiPackageInstallerDistributionJob(
                new ParsedJobElement(buildQueueJobId, false, false, outputPath, buildName, JobState.NotStarted, TimeSpan.Zero, DateTime.UtcNow, QualifiedName.Empty, QualifiedName.Empty),
                null,
                cancellationTokenSource,
                progressToken);
        }
    }
}
