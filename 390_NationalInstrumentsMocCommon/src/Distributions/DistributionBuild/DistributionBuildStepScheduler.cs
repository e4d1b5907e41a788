/*
 * Collects build steps and runs them phase by phase in the order of the given phases, one step at
 * a time and in the order they were added. After each phase it calls ThrowIfErrorsOrCanceled, so
 * recorded errors stop the build before the next phase.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
  internal class DistributionBuildStepScheduler
  {
    private readonly List<IDistributionBuildStep> _buildSteps = new List<IDistributionBuildStep>();

    public void Add(IDistributionBuildStep buildStep)
    {
      Verifier.VerifyArgumentIsNotNull(buildStep, nameof (buildStep));
      this._buildSteps.Add(buildStep);
    }

    public void Add(IEnumerable<IDistributionBuildStep> buildSteps)
    {
      Verifier.VerifyArgumentIsNotNullOrContainsNull(buildSteps, nameof (buildSteps));
      this._buildSteps.AddRange(buildSteps);
    }

    public async Task ExecuteAsync(
      IEnumerable<DistributionBuildPhase> phases,
      DistributionBuildState state)
    {
      Verifier.VerifyArgumentIsNotNullOrContainsNull(phases, nameof (phases));
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      // Built when execution starts, so steps added afterwards are not run; a null Phase is filed
      // under Undefined, and a phase with no steps yields an empty group.
      var buildStepsByPhase = this._buildSteps.ToLookup<IDistributionBuildStep, DistributionBuildPhase>((System.Func<IDistributionBuildStep, DistributionBuildPhase>) (buildStep => buildStep.Phase ?? DistributionBuildPhase.Undefined));
      foreach (DistributionBuildPhase phase in phases)
      {
        foreach (IDistributionBuildStep distributionBuildStep in buildStepsByPhase[phase])
          await distributionBuildStep.ExecuteAsync(state);
        state.ThrowIfErrorsOrCanceled();
      }
    }
  }
}
