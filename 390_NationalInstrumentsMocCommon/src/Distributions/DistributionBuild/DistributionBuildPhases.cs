/*
 * Holds the shared phase instances and their run order. Because phases match by reference, steps
 * must use these exact instances to be found by the scheduler.
 */
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
  public static class DistributionBuildPhases
  {
    public static DistributionBuildPhase PreMemberBuild { get; } = new DistributionBuildPhase(nameof (PreMemberBuild));

    public static DistributionBuildPhase MemberCheck { get; } = new DistributionBuildPhase(nameof (MemberCheck));

    public static DistributionBuildPhase MemberBuild { get; } = new DistributionBuildPhase(nameof (MemberBuild));

    public static DistributionBuildPhase PostMemberBuild { get; } = new DistributionBuildPhase(nameof (PostMemberBuild));

    public static DistributionBuildPhase OutputConstruction { get; } = new DistributionBuildPhase(nameof (OutputConstruction));

    public static IEnumerable<DistributionBuildPhase> EnumerateBuildPhases()
    {
      yield return DistributionBuildPhases.PreMemberBuild;
      yield return DistributionBuildPhases.MemberCheck;
      yield return DistributionBuildPhases.MemberBuild;
      yield return DistributionBuildPhases.PostMemberBuild;
      yield return DistributionBuildPhases.OutputConstruction;
      // Undefined comes last, so when this sequence is passed to the scheduler, steps whose Phase
      // is null, filed under Undefined, run after output construction.
      yield return DistributionBuildPhase.Undefined;
    }
  }
}
