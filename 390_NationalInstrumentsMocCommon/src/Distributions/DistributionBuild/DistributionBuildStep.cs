/*
 * Base for build steps. ExecuteAsync awaits the subclass's ExecuteCoreAsync and then checks for
 * cancellation, so each step observes cancellation after its work even if ExecuteCoreAsync ignores
 * it. The phase is fixed at construction.
 */
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
  public abstract class DistributionBuildStep : IDistributionBuildStep
  {
    public DistributionBuildPhase Phase { get; }

    protected DistributionBuildStep(DistributionBuildPhase phase)
    {
      Verifier.VerifyArgumentIsNotNull(phase, nameof (phase));
      this.Phase = phase;
    }

    public async Task ExecuteAsync(DistributionBuildState state)
    {
      Verifier.VerifyArgumentIsNotNull(state, nameof (state));
      await this.ExecuteCoreAsync(state);
      state.ThrowIfCanceled();
    }

    protected abstract Task ExecuteCoreAsync(DistributionBuildState state);
  }
}
