/*
 * Registers a distribution member with the addon in the MemberBuild phase. It builds the member's
 * path relative to the addon file and wraps that path, the model definition type and the optional
 * override in an EnvoyCreateInfo. It then records the entry on the build state through AddToAddon,
 * where GetEnvoyCreateInfosForAddon later reads the recorded entries.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
  internal class AddToAddonDistributionBuildStep : DistributionBuildStep
  {
    public DistributionMemberDependencySource Member { get; }

    public BindingKeyword ModelDefinitionType { get; }

    public BindingKeyword OverridingModelDefinitionType { get; }

    /// <summary>
    /// Uses BindingKeyword.Empty as the overriding model definition type.
    /// </summary>
    public AddToAddonDistributionBuildStep(DistributionMemberDependencySource member, BindingKeyword modelDefinitionType) : this(member, modelDefinitionType, BindingKeyword.Empty)
    {
    }

    public AddToAddonDistributionBuildStep(DistributionMemberDependencySource member, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType) : base(DistributionBuildPhases.MemberBuild)
    {
      Verifier.VerifyArgumentIsNotNull(member, nameof (member));
      Member = member;
      ModelDefinitionType = modelDefinitionType;
      OverridingModelDefinitionType = overridingModelDefinitionType;
    }

    protected override Task ExecuteCoreAsync(
      DistributionBuildState state)
    {
      string memberPathRelativeToAddonFile = GetMemberPathRelativeToAddonFile();
      EnvoyCreateInfo envoyCreateInfo = EnvoyCreateInfo.CreateForFile(ModelDefinitionType, memberPathRelativeToAddonFile, OverridingModelDefinitionType);
      state.AddToAddon(envoyCreateInfo);
      return Task.CompletedTask;
    }

    /// <summary>
    /// Appends the target's last name segment to RelativeLocation once for a loose file and twice
    /// for an item folder, e.g. "Lib" and "Foo" give Lib/Foo or Lib/Foo/Foo.
    /// </summary>
    private string GetMemberPathRelativeToAddonFile()
    {
      string path1 = Member.RelativeLocation;
      Envoy selectedQualifiedTarget = Member.SelectedQualifiedTarget;
      if (HasItemFolderStoragePath(selectedQualifiedTarget))
        path1 = LongPath.Combine(path1, selectedQualifiedTarget.Name.Last, selectedQualifiedTarget.Name.Last);
      else
        path1 = LongPath.Combine(path1, selectedQualifiedTarget.Name.Last);
      return path1;
    }

    /// <summary>
    /// Same item-folder test as CopyMemberFilesDistributionBuildStep, so the nested path is chosen
    /// exactly when that step copies a whole folder.
    /// </summary>
    private bool HasItemFolderStoragePath(Envoy memberEnvoy)
    {
      string filePath = memberEnvoy.GetFilePath();
      IStorageManager storageManager = memberEnvoy.GetStorageManager();
      IFileTypeManager fileTypeManager = memberEnvoy.Project.FileTypeManager;
      return storageManager.IsItemFolderPath(fileTypeManager, filePath);
    }
  }
}
