using System;
using NationalInstruments.Compiler;
using NationalInstruments.LabVIEW.VireoTarget.Resources;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Vireo.Compiler
{
  ///<summary>
  ///Standard build queue job for a Web Application component build.
  ///</summary>
  public sealed class WebApplicationJob : ComponentBuildQueueJob
  {
    ///<summary>
    ///The identifier string of the job.
    ///</summary>
    public const string Identifier = "WebApplication";

    /// <summary>
    /// Creates an instance of a WebApplicationJob.
    /// </summary>
    /// <param name="buildQueueJobId">Build queue job id of this job.</param>
    /// <param name="outputPath">The user-specified output path.</param>
    /// <param name="componentDefinitionEnvoy">The envoy containing the component definition.</param>
    /// <param name="buildName">The build name.</param>
    /// <param name="cancellationTokenSource">The cancellation token source(to cancel tasks performed by this job).</param>
    /// <param name="progressToken">The progress token used to report progress.</param>
    public WebApplicationJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy componentDefinitionEnvoy, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
      : base(buildQueueJobId, outputPath, componentDefinitionEnvoy, buildName, cancellationTokenSource, progressToken, LocalizedStrings.WebApplicationComponentSubtype_WebApplicationComponentSubtype)
    {
    }

    /// <summary>
    /// Creates an instance of a WebApplicationJob.
    /// </summary>
    /// <param name="outputPath">The user-specified output path.</param>
    public WebApplicationJob(ParsedJobElement parsedJob, Envoy componentDefinitionEnvoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
      : base(parsedJob, componentDefinitionEnvoy, cancellationTokenSource, progressToken, LocalizedStrings.WebApplicationComponentSubtype_WebApplicationComponentSubtype)
    {
    }

    /// <summary>
    /// The type identifier for this class ("WebApplication").
    /// </summary>
    public override string JobTypeIdentifier => Identifier;
  }
}
