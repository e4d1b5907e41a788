/*
 * Builds WebApplicationJob instances for the build queue. It builds them either from a
 * component-definition envoy whose active configuration has the "WebApplication" subtype, or from
 * a parsed job element for recovered or name-only jobs.
 */
using System;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Vireo.Compiler
{
  /// <summary>
  /// Registers the factory under the same identifier that WebApplicationJob reports as its job
  /// type.
  /// </summary>
  [ExportJobFactory(WebApplicationJob.Identifier)]
  internal sealed class WebApplicationJobFactory : BuildQueueJobFactoryBase
  {
    public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
    {
      // Rejects envoys that are not component definitions before their configuration is read.
      if (!envoy.IsComponentDefinitionEnvoy())
      {
        throw new ArgumentException("The envoy is not a source component envoy.".NotLocalized(), nameof(envoy));
      }

      var activeComponentConfiguration = envoy.GetActiveComponentConfiguration();

      // Only the "WebApplication" subtype is accepted; any other subtype throws instead of
      // producing a mismatched job.
      if (activeComponentConfiguration.ComponentSubtype.XmlName != WebApplicationJob.Identifier)
      {
        throw new ArgumentException("The active component configuration does not have the correct component subtype".NotLocalized(), nameof(envoy));
      }

      var buildName = BuildQueueJobExtension.GetBuildName(activeComponentConfiguration);
      return new WebApplicationJob(buildQueueJobId, outputPath, envoy, buildName, cancellationTokenSource, progressToken);
    }

    [Obsolete("This constructor should be removed.")]
    public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host)
    {
      // Wraps the arguments in a not-started parsed element with zero elapsed time, the current
      // UTC time and empty qualified names, and passes no envoy.
      return new WebApplicationJob(new ParsedJobElement(buildQueueJobId, false, false, outputPath, buildName, JobState.NotStarted, TimeSpan.Zero, DateTime.UtcNow, QualifiedName.Empty, QualifiedName.Empty), null, cancellationTokenSource, progressToken);
    }

    protected override IBuildQueueJob RecoverJobCore(ParsedJobElement parsedJob, Envoy envoy)
    {
      // Recovered jobs get a null cancellation token source and a null progress token.
      return new WebApplicationJob(parsedJob, envoy, null, null);
    }
  }
}
