/*
 * A named build phase token; with no Equals override, phases match by reference, so two instances
 * with one name differ.
 */
namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
  public sealed class DistributionBuildPhase
  {
    public static DistributionBuildPhase Undefined { get; } = new DistributionBuildPhase("Undefined");

    public string PhaseName { get; }

    public DistributionBuildPhase(string phaseName) => this.PhaseName = phaseName;

    public override string ToString() => this.PhaseName + " Build Phase";
  }
}
