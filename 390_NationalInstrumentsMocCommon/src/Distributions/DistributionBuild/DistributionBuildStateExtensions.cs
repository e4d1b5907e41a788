/*
 * Gives the build state typed accessors for the services a build shares, plus the addon entry list
 * and the payload, addon and output directory lookups. Each setter is internal, checks its
 * arguments and registers the service under its type through SetService. Each typed getter returns
 * the first service of that type, or null when none is registered, so a getter used before its
 * setter yields null. Addon entries are attached instead, one new wrapper per AddToAddon call.
 * ThrowIfErrorsOrCanceled combines the errors provider and the cancellation token into the check
 * the scheduler makes after each phase.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
  public static class DistributionBuildStateExtensions
  {
    internal static void SetHost(this DistributionBuildState state, ICompositionHost host)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      Verifier.VerifyArgumentIsNotNull(host, nameof (host));
      state.SetService<ICompositionHost>(host);
    }

    /// <summary>
    /// Public so steps can reach the composition host; null when SetHost has not run.
    /// </summary>
    public static ICompositionHost GetHost(this DistributionBuildState state)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      return state.QueryService<ICompositionHost>().FirstOrDefault<ICompositionHost>();
    }

    /// <summary>
    /// Read by ThrowIfCanceled, which each step runs after its work; with no token set,
    /// cancellation is never observed there.
    /// </summary>
    internal static void SetCancellationToken(this DistributionBuildState state, CompileCancellationToken cancellationToken)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      Verifier.VerifyArgumentIsNotNull(cancellationToken, nameof (cancellationToken));
      state.SetService<CompileCancellationToken>(cancellationToken);
    }

    internal static CompileCancellationToken GetCancellationToken(this DistributionBuildState state)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      return state.QueryService<CompileCancellationToken>().FirstOrDefault<CompileCancellationToken>();
    }

    /// <summary>
    /// Internal on both sides: only this assembly sets or reads the progress token.
    /// </summary>
    internal static void SetProgressToken(this DistributionBuildState state, ProgressToken progressToken)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      Verifier.VerifyArgumentIsNotNull(progressToken, nameof (progressToken));
      state.SetService<ProgressToken>(progressToken);
    }

    internal static ProgressToken GetProgressToken(this DistributionBuildState state)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      return state.QueryService<ProgressToken>().FirstOrDefault<ProgressToken>();
    }

    /// <summary>
    /// GetOutputDirectory and ValidateDefinitionDistributionBuildStep read the builder's
    /// DistributionDefinition, so this must be set before those run.
    /// </summary>
    internal static void SetDistributionBuilder(this DistributionBuildState state, DistributionBuilder builder)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      Verifier.VerifyArgumentIsNotNull(builder, nameof (builder));
      state.SetService<DistributionBuilder>(builder);
    }

    public static DistributionBuilder GetDistributionBuilder(this DistributionBuildState state)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      return state.QueryService<DistributionBuilder>().FirstOrDefault<DistributionBuilder>();
    }

    /// <summary>
    /// The scheduler's after-phase check reads this provider; steps such as
    /// CheckMemberPathDistributionBuildStep add errors to it.
    /// </summary>
    internal static void SetBuildErrorsProvider(
      this DistributionBuildState state,
      IDistributionBuildErrorsProvider buildErrorsProvider)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      Verifier.VerifyArgumentIsNotNull(buildErrorsProvider, nameof (buildErrorsProvider));
      state.SetService<IDistributionBuildErrorsProvider>(buildErrorsProvider);
    }

    public static IDistributionBuildErrorsProvider GetBuildErrorsProvider(
      this DistributionBuildState state)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      return state.QueryService<IDistributionBuildErrorsProvider>().FirstOrDefault<IDistributionBuildErrorsProvider>();
    }

    /// <summary>
    /// CopyMemberFilesDistributionBuildStep does its directory creation and copying through this
    /// service.
    /// </summary>
    internal static void SetFileIOService(
      this DistributionBuildState state,
      IDistributionBuildFileIOService fileIOService)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      Verifier.VerifyArgumentIsNotNull(fileIOService, nameof (fileIOService));
      state.SetService<IDistributionBuildFileIOService>(fileIOService);
    }

    public static IDistributionBuildFileIOService GetFileIOService(this DistributionBuildState state)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      return state.QueryService<IDistributionBuildFileIOService>().FirstOrDefault<IDistributionBuildFileIOService>();
    }

    internal static void SetBuildArtifactsRecorder(
      this DistributionBuildState state,
      IDistributionBuildArtifactsRecorder buildArtifactsRecorder)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      Verifier.VerifyArgumentIsNotNull(buildArtifactsRecorder, nameof (buildArtifactsRecorder));
      state.SetService<IDistributionBuildArtifactsRecorder>(buildArtifactsRecorder);
    }

    public static IDistributionBuildArtifactsRecorder GetBuildArtifactsRecorder(
      this DistributionBuildState state)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      return state.QueryService<IDistributionBuildArtifactsRecorder>().FirstOrDefault<IDistributionBuildArtifactsRecorder>();
    }

    internal static void SetScriptingTargetProvider(
      this DistributionBuildState state,
      IDistributionScriptingTargetProvider scriptingTargetProvider)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      Verifier.VerifyArgumentIsNotNull(scriptingTargetProvider, nameof (scriptingTargetProvider));
      state.SetService<IDistributionScriptingTargetProvider>(scriptingTargetProvider);
    }

    internal static IDistributionScriptingTargetProvider GetScriptingTargetProvider(
      this DistributionBuildState state)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      return state.QueryService<IDistributionScriptingTargetProvider>().FirstOrDefault<IDistributionScriptingTargetProvider>();
    }

    /// <summary>
    /// No state check of its own: GetCancellationToken verifies state, and a missing token makes
    /// this a no-op.
    /// </summary>
    public static void ThrowIfCanceled(this DistributionBuildState state) => state.GetCancellationToken()?.ThrowIfCanceled();

    public static void ThrowIfErrorsOrCanceled(this DistributionBuildState state)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      // Errors are checked before cancellation, so when both apply the abort-due-to-error
      // exception is the one thrown; without an errors provider only cancellation is checked.
      state.GetBuildErrorsProvider()?.AbortBuildIfErrors();
      state.ThrowIfCanceled();
    }

    public static void AddToAddon(this DistributionBuildState state, EnvoyCreateInfo envoyCreateInfo)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      Verifier.VerifyArgumentIsNotNull(envoyCreateInfo, nameof (envoyCreateInfo));
      // Each call attaches a new wrapper; because the wrapper type is private, these entries stay
      // apart from any EnvoyCreateInfo registered directly, since only this class can create one.
      state.AttachService(new DistributionBuildStateExtensions.AddonEnvoyCreateInfo(envoyCreateInfo));
    }

    internal static IEnumerable<EnvoyCreateInfo> GetEnvoyCreateInfosForAddon(
      this DistributionBuildState state)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      // Select is deferred, so entries are unwrapped only when the result is enumerated.
      return state.QueryService<DistributionBuildStateExtensions.AddonEnvoyCreateInfo>().Select<DistributionBuildStateExtensions.AddonEnvoyCreateInfo, EnvoyCreateInfo>((System.Func<DistributionBuildStateExtensions.AddonEnvoyCreateInfo, EnvoyCreateInfo>) (info => info.EnvoyCreateInfo));
    }

    public static string GetOutputDirectory(this DistributionBuildState state)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      // Needs a DistributionBuilder registered beforehand; the value comes from its
      // DistributionDefinition.
      return state.GetDistributionBuilder().DistributionDefinition.OutputDirectory;
    }

    public static string GetBasePayloadDirectory(
      this DistributionBuildState state,
      Distributions.SourceModel.IDistributionMemberContent member)
    {
      // Returns null without an output strategy; otherwise the strategy receives the state along
      // with the member.
      return state.GetOutputStrategy()?.GetBasePayloadDirectory(state, member);
    }

    /// <summary>
    /// Same null behavior as GetBasePayloadDirectory.
    /// </summary>
    public static string GetBaseAddonsDirectory(this DistributionBuildState state) => state.GetOutputStrategy()?.GetBaseAddonsDirectory(state);

    public static IDistributionOutputStrategy GetOutputStrategy(this DistributionBuildState state)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      return state.QueryService<IDistributionOutputStrategy>().FirstOrDefault<IDistributionOutputStrategy>();
    }

    internal static void SetOutputStrategy(this DistributionBuildState state, IDistributionOutputStrategy outputStrategy)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      Verifier.VerifyArgumentIsNotNull(outputStrategy, nameof (outputStrategy));
      state.SetService<IDistributionOutputStrategy>(outputStrategy);
    }

    /// <summary>
    /// Private wrapper that marks an EnvoyCreateInfo as an addon entry.
    /// </summary>
    private class AddonEnvoyCreateInfo
    {
      public EnvoyCreateInfo EnvoyCreateInfo { get; }

      public AddonEnvoyCreateInfo(EnvoyCreateInfo envoyCreateInfo) => this.EnvoyCreateInfo = envoyCreateInfo;
    }
  }
}
