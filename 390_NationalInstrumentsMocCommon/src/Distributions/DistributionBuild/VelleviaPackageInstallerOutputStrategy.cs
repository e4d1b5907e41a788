/*
 * Builds a package installer: the base Vellevia steps are followed by one output-construction step
 * that groups building the EULA packages, the package and the installer. Validation adds a
 * requirement, through PackageBuildHelpers.EnsureEmptyOutputDirectory, that the output directory
 * be empty, on top of the base checks.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.MocCommon.Distributions.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    internal class VelleviaPackageInstallerOutputStrategy : VelleviaDistributionOutputStrategy
    {
        public VelleviaPackageInstallerOutputStrategy(VelleviaPackageAgentType agentType)
            : base(agentType)
        {
        }

        public override IEnumerable<IDistributionBuildStep> GenerateBuildSteps(DistributionBuildState state)
        {
            // ToList materializes the base sequence so the installer group can be appended to it.
            var buildSteps = base.GenerateBuildSteps(state).ToList();

            // The three steps are wrapped in a single composite step tagged with the
            // OutputConstruction phase and added after all of the base steps.
            var velleviaPackageInstallerBuildSteps = new SequentialDistributionBuildStep(DistributionBuildPhases.OutputConstruction, new IDistributionBuildStep[]
            {
                new BuildVelleviaEulaPackagesDistributionBuildStep(),
                new BuildVelleviaPackageDistributionBuildStep(),
                new BuildVelleviaPackageInstallerDistributionBuildStep()
            });

            buildSteps.Add(velleviaPackageInstallerBuildSteps);

            return buildSteps;
        }

        protected override void OnVerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // The base checks run before the output-directory check, so their errors come first.
            base.OnVerifyBuildIsValid(distributionDefinition, distributionBuilder);
            PackageBuildHelpers.EnsureEmptyOutputDirectory(distributionBuilder, distributionDefinition.OutputDirectory);
        }
    }
}
