/*
 * Adds nothing to ServiceAggregator; build data is held as services on it.
 */
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
  public sealed class DistributionBuildState : ServiceAggregator
  {
    public DistributionBuildState()
    {
    }
  }
}
