/*
 * Copies a member's files into the payload during the MemberBuild phase. The output path is the
 * member's base payload directory from the output strategy, joined with the target's last name
 * segment. An item-folder member has its whole containing directory copied there recursively,
 * while a loose file is copied to that path after its parent directory is created.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
  internal class CopyMemberFilesDistributionBuildStep : DistributionBuildStep
  {
    public DistributionMemberDependencySource Member { get; }

    public CopyMemberFilesDistributionBuildStep(DistributionMemberDependencySource member)
      : base(DistributionBuildPhases.MemberBuild)
    {
      Verifier.VerifyArgumentIsNotNull(member, nameof (member));
      Member = member;
    }

    protected override Task ExecuteCoreAsync(DistributionBuildState state)
    {
      Envoy selectedQualifiedTarget = Member.SelectedQualifiedTarget;
      string filePath = selectedQualifiedTarget.GetFilePath();
      string payloadDirectory = state.GetBasePayloadDirectory(Member);
      string outputPath = LongPath.Combine(payloadDirectory, selectedQualifiedTarget.Name.Last);
      // Same test that AddToAddonDistributionBuildStep uses, so the copied layout matches the path
      // recorded for the addon.
      if (HasItemFolderStoragePath(selectedQualifiedTarget))
        CopyItemFolderMember(selectedQualifiedTarget, filePath, outputPath, state);
      else
        CopyLooseFileMember(filePath, outputPath, state);
      return AsyncHelpers.CompletedTask;
    }

    private void CopyItemFolderMember(
      Envoy envoyForMember,
      string originalStoragePath,
      string outputPath,
      DistributionBuildState state)
    {
      // The folder holding the storage file is copied, so outputPath names a directory here, e.g.
      // payload/Foo holding the item's files.
      string directoryName = LongPath.GetDirectoryName(originalStoragePath);
      state.GetFileIOService().CopyDirectoryRecursively(directoryName, outputPath, Member.RelativeLocation);
    }

    private void CopyLooseFileMember(
      string originalStoragePath,
      string outputPath,
      DistributionBuildState state)
    {
      // If the file IO service reports the directory was not created, the file is not copied and
      // no error is added here.
      if (!state.GetFileIOService().CreateDirectory(LongPath.GetDirectoryName(outputPath), Member.RelativeLocation))
        return;
      state.GetFileIOService().CopyFile(originalStoragePath, outputPath, true);
    }

    private bool HasItemFolderStoragePath(Envoy envoyForMember)
    {
      string filePath = envoyForMember.GetFilePath();
      IStorageManager storageManager = envoyForMember.GetStorageManager();
      IFileTypeManager fileTypeManager = envoyForMember.Project.FileTypeManager;
      return storageManager.IsItemFolderPath(fileTypeManager, filePath);
    }
  }
}
