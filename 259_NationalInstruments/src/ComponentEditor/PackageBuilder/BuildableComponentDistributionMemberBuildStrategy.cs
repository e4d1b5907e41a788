/*
 * Builds one component member of a distribution and, only when that build reports no errors,
 * copies the component's output into the distribution payload. BuildAsync first resolves the
 * member's payload directory. It then awaits the component build through the member's selected
 * qualified target envoy, and then checks that envoy for errors. When errors exist, the
 * DistributionBuilder receives a summary error and then one member error per message, and the copy
 * is skipped. The summary is specific for a lone unsupported-target-platform error and generic
 * otherwise.
 */
namespace NationalInstruments.ComponentEditor.PackageBuilder
{
  using System;
  using System.Linq;
  using System.Threading.Tasks;
  using NationalInstruments.Compiler;
  using NationalInstruments.ComponentEditor.SourceModel;
  using NationalInstruments.Dfir.Component;
  using NationalInstruments.ExecutionFramework;
  using NationalInstruments.SourceModel;
  using NationalInstruments.SourceModel.Envoys;
  using ProgressToken = NationalInstruments.Compiler.ProgressToken;

  /// <summary>
  /// Provides an implementation for building any buildable component that works by building
  /// the component, then copying the component's build output directly into the distribution output
  /// directory in the destination given by the member content.
  /// </summary>
  internal sealed class BuildableComponentDistributionMemberBuildStrategy : IDistributionMemberBuildStrategy
  {
    /// <summary>
    /// The member being built: its SelectedQualifiedTarget is the envoy that is built and checked,
    /// and its RelativeLocation places the copied output inside the payload directory.
    /// </summary>
    private readonly DistributionMemberDependencySource _distributionMember;

    public BuildableComponentDistributionMemberBuildStrategy(DistributionMemberDependencySource distributionMember)
    {
      _distributionMember = distributionMember;
    }

    /// <inheritdoc/>
    public async Task BuildAsync(DistributionBuilder distributionBuilder)
    {
      // The payload directory is resolved before the build starts and is only used by the copy
      // step.
      string distributionPayloadDirectory = distributionBuilder.GetBasePayloadDirectory(_distributionMember);

      await BuildMemberAsync(_distributionMember, distributionBuilder);

      // CheckForBuildErrors returns false after it has already reported every error to the
      // builder, so a failed member contributes errors but no files.
      if (CheckForBuildErrors(_distributionMember, distributionBuilder))
      {
        CopyMemberBuildOutput(_distributionMember, distributionPayloadDirectory, distributionBuilder);
      }
    }

    private static async Task BuildMemberAsync(DistributionMemberDependencySource distributionMember, DistributionBuilder distributionBuilder)
    {
      Envoy componentEnvoy = distributionMember.SelectedQualifiedTarget;

      // Do not display build progress for member Components
      ProgressToken.Child progressToken = new ProgressToken.Child(distributionBuilder.ProgressToken);

      // The build is cancelled through the builder's shared cancellation token, so cancelling the
      // distribution also cancels member builds.
      await componentEnvoy.BuildComponentAsync(distributionBuilder.CancellationToken, progressToken);
    }

    private static void CopyMemberBuildOutput(DistributionMemberDependencySource distributionMember, string distributionPayloadDirectory, DistributionBuilder distributionBuilder)
    {
      // The source is the output directory of the component's active configuration, read after the
      // build has completed.
      string buildOutputDirectory = distributionMember.SelectedQualifiedTarget.GetActiveComponentConfiguration().GetOutputDirectory();

      // Copy the contents (NOT the content item itself!) of 'buildOutputDirectory' to the distribution payload directory for this content item
      distributionBuilder.CopyDirectoryRecursively(buildOutputDirectory, distributionPayloadDirectory, distributionMember.RelativeLocation);
    }

    private static bool CheckForBuildErrors(DistributionMemberDependencySource distributionMember, DistributionBuilder distributionBuilder)
    {
      Envoy memberEnvoy = distributionMember.SelectedQualifiedTarget;

      // linkingErrorsAtBuild receives the error messages that the summary and the per-message loop
      // below both use.
      if (memberEnvoy.ComponentHasBuildOrCompileErrors(out var linkingErrorsAtBuild))
      {
        // The tailored message applies only when the sole error is the unsupported-platform one;
        // that error alongside any other gets the generic message.
        if (HasOnlyUnsupportedTargetPlatformError(linkingErrorsAtBuild))
        {
          AddUnsupportedTargetPlatformError(distributionBuilder, memberEnvoy);
        }
        else
        {
          distributionBuilder.AddError(Resources.LocalizedStrings.DistributionDocument_ErrorBuildingMember, memberEnvoy.Name.Last);
        }

        // Every message is reported individually as "name: text", whichever summary was chosen
        // above.
        foreach (var item in linkingErrorsAtBuild)
        {
          // A dependency error only points at another envoy, so the dependency's own compiler
          // error messages are listed in place of the wrapper message.
          if (item.Message.Descriptor == CompilerServiceErrorMessages.ErrorInDependency)
          {
            // The message is treated as a LinkingMessage, and its target's first CompilerService
            // supplies the real errors.
            var depError = (item.Message as LinkingMessage).TargetEnvoy.QueryService<CompilerService>().FirstOrDefault();
            foreach (var depem in depError.GetMessages(MessageSeverity.Error, depError.DefaultSpecAndQName))
            {
              distributionBuilder.AddMemberError($"{depem.ModelReferencingEnvoy.Name.ToUserVisibleString()}: {depem.Message.FormattedText}");
            }
          }
          else
          {
            distributionBuilder.AddMemberError($"{item.ModelReferencingEnvoy.Name.ToUserVisibleString()}: {item.Message.FormattedText}");
          }
        }

        return false;
      }

      return true;
    }

    private static bool HasOnlyUnsupportedTargetPlatformError(System.Collections.Generic.IEnumerable<MessageInfo> errors)
    {
      // HasExactly(1) makes a list of two errors return false even if the first is the
      // unsupported-platform error.
      return errors.HasExactly(1) && errors.First().Message.Descriptor == ComponentModelOfComputationUserMessage.UnsupportedTargetPlatform;
    }

    private static void AddUnsupportedTargetPlatformError(DistributionBuilder distributionBuilder, Envoy memberEnvoy)
    {
      var distributionDefinition = distributionBuilder.DistributionDefinition;
      // The target's scoped display name is used when the target envoy is an Element providing
      // IProvideNameScopingInfo; otherwise the last segment of BuildTarget is used.
      string targetDisplayName = (distributionDefinition.BuildTargetEnvoy as Element)?.QueryService<IProvideNameScopingInfo>().FirstOrDefault()?.TargetScopeDisplayName
                ?? distributionDefinition.BuildTarget.Last;
      // This falls back to the member's own name when there is no active configuration or
      // component subtype.
      string memberTypeDisplayName = memberEnvoy.GetActiveComponentConfiguration()?.ComponentSubtype?.DisplayName
                            ?? memberEnvoy.Name.Last;
      // The format arguments are the target display name followed by the member type display name.
      string errorDescription = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                                              Resources.LocalizedStrings.DistributionDocument_ErrorBuildingMember_UnsupportedTargetPlatform,
                                              targetDisplayName,
                                              memberTypeDisplayName);
      distributionBuilder.AddError(errorDescription, memberEnvoy.Name.Last);
    }
  }
}
