/*
 * Base class for distribution output formats. Building the output and laying out payload
 * directories are left to subclasses, and this class supplies the shared pre-build validation.
 * VerifyBuildIsValid holds the definition's model read lock while it runs six checks and then the
 * subclass hook. Each check adds errors to the DistributionBuilder instead of throwing, and later
 * checks still run after an earlier one fails. This lets a single pass report every problem it
 * finds.
 */
namespace NationalInstruments.ComponentEditor.PackageBuilder
{
  using System.Globalization;
  using System.Linq;
  using System.Threading.Tasks;
  using Core.IO;
  using NationalInstruments.ComponentEditor.SourceModel;
  using NationalInstruments.Core;
  using NationalInstruments.SourceModel;
  using NationalInstruments.SourceModel.Envoys;

  /// <summary>
  /// An implementation of <see cref="IDistributionOutputStrategy"/> that may be re-used for multiple output formats.
  /// </summary>
  public abstract class DistributionOutputStrategyBase : IDistributionOutputStrategy
  {
    #region IDistributionOutputStrategy Implementation

    /// <inheritdoc />
    public abstract Task<string> ConstructOutputAsync(DistributionDefinition distributionDefinition, IDistributionBuildStrategy distributionBuildStrategy, DistributionBuilder distributionBuilder);

    /// <inheritdoc />
    public abstract string GetBasePayloadDirectory(DistributionBuilder distributionBuilder, IDistributionMemberContent distributionMember);

    /// <inheritdoc/>
    public void VerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
    {
      // The read lock keeps the definition stable for all checks, including the subclass hook, so
      // they see one consistent state.
      using (distributionDefinition.AcquireModelReadLock())
      {
        CheckUnsavedProject(distributionDefinition, distributionBuilder);
        CheckForInvalidPathCharacters(distributionDefinition, distributionBuilder);
        // An empty output directory and a relative one produce different errors; for example,
        // "out\dist" is not rooted and is rejected.
        CheckForInvalidOutputDirectory(distributionDefinition, distributionBuilder);
        CheckForInvalidPackageName(distributionDefinition, distributionBuilder);
        CheckForInvalidBuildTarget(distributionDefinition, distributionBuilder);
        CheckForInvalidRelativePath(distributionDefinition, distributionBuilder);

        // Format-specific validation runs last, after the common checks, and still under the read
        // lock.
        OnVerifyBuildIsValid(distributionDefinition, distributionBuilder);
      }
    }

    /// <summary>
    /// Called by <see cref="VerifyBuildIsValid"/> to enable subclasses to perform additional output-specific validation on the distribution definition.
    /// </summary>
    /// <param name="distributionDefinition">The <see cref="DistributionDefinition"/> to validate.</param>
    /// <param name="distributionBuilder">The <see cref="DistributionBuilder"/> to add validation errors to.</param>
    protected abstract void OnVerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder);

    private static void CheckUnsavedProject(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
    {
      // An unsaved new project is reported through AddError, the same channel as every other
      // validation failure.
      if (distributionDefinition.ReferencingEnvoy.Project.IsNewAndUnsaved)
      {
        distributionBuilder.AddError(Resources.LocalizedStrings.DistributionDocument_BuildProjectMustBeSavedWarning);
      }
    }

    private static void CheckForInvalidPathCharacters(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
    {
      // Some invalid path characters are valid in URIs, but the filesystem doesn't support them
      if (HasInvalidPathCharacters(distributionDefinition.OutputDirectory))
      {
        distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.DistributionDocument_InvalidPathCharactersInOutputDirectory));
      }
    }

    /// <summary>
    /// True when any character of s appears in LongPath.GetInvalidPathChars().
    /// </summary>
    private static bool HasInvalidPathCharacters(string s)
    {
      // Using Path.GetInvalidPathChars() would normalize the directory path, which we don't want
      return s.IndexOfAny(LongPath.GetInvalidPathChars()) >= 0;
    }

    private static void CheckForInvalidOutputDirectory(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
    {
      if (string.IsNullOrEmpty(distributionDefinition.OutputDirectory))
      {
        distributionBuilder.AddError(Resources.LocalizedStrings.DistributionDocument_BuildError_OutputDirectoryEmpty);
      }
      else if (!LongPath.IsPathRooted(distributionDefinition.OutputDirectory))
      {
        distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.DistributionDocument_InvalidRelativeOutputDirectory));
      }
    }

    private static void CheckForInvalidPackageName(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
    {
      // Only a leading dash is rejected; for example, "-tools" fails while "my-tools" passes.
      if (distributionDefinition.DistributionName.StartsWith("-"))
      {
        distributionBuilder.AddError(Resources.LocalizedStrings.DistributionDocument_DistributionNameCannotStartWithDash);
      }
    }

    private static void CheckForInvalidBuildTarget(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
    {
      // An unresolved build target is an error only when the distribution contains component
      // members, because only those members need the target. Otherwise an unresolved target passes
      // this check.
      if (!distributionDefinition.BuildTargetResolved && distributionDefinition.ComponentMemberItems.Any())
      {
        distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.DistributionDocument_UnableToResolveBuildTarget, distributionDefinition.BuildTarget));
      }
      else if (distributionDefinition.BuildTargetResolved && !distributionBuilder.IgnoreTargetRestrictions)
      {
        var targetEnvoy = distributionDefinition.BuildTargetEnvoy;
        if (!PackageBuildHelpers.DoesTargetSupportDistributionsOfType(targetEnvoy, distributionDefinition.ContentType))
        {
          var distributionType = PackageBuildHelpers.GetDistributionContentTypeLocalizedString(distributionDefinition.ContentType);
          // The display name falls back to the last segment of the target envoy's name when no
          // scoped display name is available.
          string targetDisplayName = (targetEnvoy as Element)?.QueryService<IProvideNameScopingInfo>().FirstOrDefault()?.TargetScopeDisplayName
            ?? targetEnvoy.Name.Last;

          // The format arguments are the target display name followed by the localized content
          // type name.
          distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.DistributionDocument_BuildTargetDoesNotSupportContentType, targetDisplayName, distributionType));
        }
      }
    }

    private static void CheckForInvalidRelativePath(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
    {
      // Make sure none of the support file or directory objects attempts to escape the package directory using relative paths
      foreach (var item in distributionDefinition.MemberItems)
      {
        // Only member types with an installable location are checked, and an empty
        // RelativeLocation is accepted.
        if (item.GetMemberContentType().HasInstallableLocation)
        {
          // Component file/directory relative locations must not be rooted
          if (!string.IsNullOrEmpty(item.RelativeLocation) && LongPath.IsPathRooted(item.RelativeLocation))
          {
            distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.DistributionDocument_InvalidRelativeLocation, item.RelativeLocation));
          }
        }
      }
    }

    #endregion
  }
}
