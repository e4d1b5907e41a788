/*
 * Builds one package from the staging directory registered in the build state. The payload
 * directory is created, and a control file and an instructions file are generated into the staging
 * layout. The base directory is then packed into the definition's output directory. The expected
 * package path is recorded as a build artifact, which is where code that reads built package paths
 * from the artifacts recorder finds it.
 */
using System.Linq;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// Build step for the VELLEVIA Package.
    /// </summary>
    internal class BuildVelleviaPackageDistributionBuildStep : DistributionBuildStep
    {
        /// <summary>
        /// Create build step -- should be added to the OutputConstruction phase of the build.
        /// </summary>
        public BuildVelleviaPackageDistributionBuildStep()
            : base(DistributionBuildPhases.OutputConstruction)
        {
        }

        /// <summary>
        /// Executes the actual build step.
        /// </summary>
        /// <param name="state">state information relevant to the entire distribution build.</param>
        protected override async Task ExecuteCoreAsync(DistributionBuildState state)
        {
            var distributionBuilder = state.GetDistributionBuilder();
            DistributionDefinition distributionDefinition = distributionBuilder.DistributionDefinition;

            // Only the first registered instructions service and the first staging directory
            // service are used, and at least one of each must be present.
            var instructions = state.QueryService<VelleviaPackageInstructions>().First();
            var stagingDirectory = state.QueryService<VelleviaPackageStagingDirectory>().First();

            await BuildVelleviaPackageAsync(distributionDefinition, state, instructions, stagingDirectory);

            // The recorded path is derived from the definition and the package name rather than
            // returned by GenerateNipkgAsync. It is recorded only after packing finishes without
            // throwing.
            var packageFilePath = PackageBuildHelpers.BuildPackageFilePath(distributionDefinition, VelleviaDistributionOutputTypeHelpers.GetVelleviaPackageName(distributionDefinition.DistributionOutput));
            state.GetBuildArtifactsRecorder().RecordBuildArtifact(packageFilePath);
            
        }

        /// <summary>
        /// Create the VELLEVIA Package, using the staging directory and distro definition provided.  
        /// </summary>
        private async Task BuildVelleviaPackageAsync(DistributionDefinition distributionDefinition,
                                                 DistributionBuildState state,
                                                 VelleviaPackageInstructions instructions,
                                                 VelleviaPackageStagingDirectory stagingDirectory)
        {
            // The payload directory must exist before the instructions file is written into it two
            // calls later; the result of the creation is not checked.
            CreateDataDirectoryIfNecessary(state.GetFileIOService(), stagingDirectory);
            await NipkgHelpers.GenerateControlFileAsync(distributionDefinition,
                                                     state.GetFileIOService(), stagingDirectory.ControlDirectory);
            await NipkgHelpers.GenerateInstructionsFileAsync(state, instructions, stagingDirectory.PayloadDirectory);
            await NipkgHelpers.GenerateNipkgAsync(state, stagingDirectory.BaseDirectory, distributionDefinition.OutputDirectory);
        }

        /// <summary>
        /// Creates the directory unconditionally and leaves its result to the file service.
        /// </summary>
        private void CreateDataDirectoryIfNecessary(IDistributionBuildFileIOService fileService, VelleviaPackageStagingDirectory stagingDirectory)
        {
            fileService.CreateDirectory(stagingDirectory.PayloadDirectory);
        }
    }
}
