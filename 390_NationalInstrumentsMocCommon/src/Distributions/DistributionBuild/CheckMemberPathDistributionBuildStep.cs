/*
 * Validates a member's storage during the MemberCheck phase. When the selected qualified target is
 * stored as an item folder whose file path is not valid, it adds a localized error naming the
 * member's target. It only records the error; the scheduler's ThrowIfErrorsOrCanceled after the
 * phase turns it into an abort.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
  internal class CheckMemberPathDistributionBuildStep : DistributionBuildStep
  {
    public DistributionMemberDependencySource Member { get; }

    public CheckMemberPathDistributionBuildStep(DistributionMemberDependencySource member)
      : base(DistributionBuildPhases.MemberCheck)
    {
      Verifier.VerifyArgumentIsNotNull(member, nameof (member));
      Member = member;
    }

    protected override Task ExecuteCoreAsync(
      DistributionBuildState state)
    {
      Envoy selectedQualifiedTarget = Member.SelectedQualifiedTarget;
      // A member with no selected qualified target is skipped without an error.
      if (selectedQualifiedTarget != null)
      {
        string filePath = selectedQualifiedTarget.GetFilePath();
        IStorageManager storageManager = selectedQualifiedTarget.GetStorageManager();
        IFileTypeManager fileTypeManager = selectedQualifiedTarget.Project.FileTypeManager;
        // Loose files never fail here; only item-folder paths are checked for validity.
        if (storageManager.IsItemFolderPath(fileTypeManager, filePath) && !storageManager.IsValidItemFolderFilePath(fileTypeManager, filePath))
          state.GetBuildErrorsProvider().AddError(string.Format((IFormatProvider) CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorBuildingMember, (object) Member.Target.Last));
      }
      return AsyncHelpers.CompletedTask;
    }
  }
}
