/*
 * During the MemberBuild phase, adds the file path of the member's selected qualified target to
 * the rich-text path set of the first EulaPathListService in the build state.
 */
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
  internal class AddEulaToPackageDistributionBuildStep : DistributionBuildStep
  {
    public DistributionMemberDependencySource Member { get; }

    public AddEulaToPackageDistributionBuildStep(DistributionMemberDependencySource member)
      : base(DistributionBuildPhases.MemberBuild)
    {
      Verifier.VerifyArgumentIsNotNull(member, nameof (member));
      Member = member;
    }

    protected override Task ExecuteCoreAsync(
      DistributionBuildState state)
    {
      Envoy selectedQualifiedTarget = Member.SelectedQualifiedTarget;
      string filePath = selectedQualifiedTarget.GetFilePath();
      // With no EulaPathListService registered, the null-conditional skips the add; a path already
      // in the set is kept once.
      state.QueryService<EulaPathListService>().FirstOrDefault()?.RichTextFilePaths.Add(filePath);
      return Task.CompletedTask;
    }
  }
}
