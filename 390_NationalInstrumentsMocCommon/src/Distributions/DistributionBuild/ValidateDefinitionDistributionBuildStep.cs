/*
 * Runs in PreMemberBuild, which EnumerateBuildPhases yields before the member phases, and asks the
 * output strategy given at construction to check the builder's distribution definition.
 */
using System.Threading.Tasks;
using NationalInstruments.MocCommon.Distributions.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
  internal class ValidateDefinitionDistributionBuildStep : DistributionBuildStep
  {
    private readonly IDistributionOutputStrategy _outputStrategy;

    public ValidateDefinitionDistributionBuildStep(
      IDistributionOutputStrategy outputStrategy)
      : base(DistributionBuildPhases.PreMemberBuild)
    {
      this._outputStrategy = outputStrategy;
    }

    protected override Task ExecuteCoreAsync(
      DistributionBuildState state)
    {
      DistributionBuilder distributionBuilder = state.GetDistributionBuilder();
      DistributionDefinition distributionDefinition = distributionBuilder.DistributionDefinition;
      // Uses the strategy passed in, not the one registered on the state through
      // GetOutputStrategy.
      this._outputStrategy.VerifyBuildIsValid(distributionDefinition, distributionBuilder);
      return Task.CompletedTask;
    }
  }
}
