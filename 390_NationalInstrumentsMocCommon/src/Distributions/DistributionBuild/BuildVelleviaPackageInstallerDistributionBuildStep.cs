using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.PackageManagement;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// Build step for the VELLEVIA Package installer
    /// </summary>
    internal class BuildVelleviaPackageInstallerDistributionBuildStep : DistributionBuildStep
    {
        /// <summary>
        /// Creates a build step -- should be added to the OutputConstruction phase of the build.
        /// </summary>
        public BuildVelleviaPackageInstallerDistributionBuildStep()
            : base(DistributionBuildPhases.OutputConstruction)
        {
           
        }

        /// <summary>
        /// Executes the actual build step.
        /// </summary>
        /// <param name="state">state information relevant to the entire distribution build.</param>
        protected override Task ExecuteCoreAsync(DistributionBuildState state)
        {
            // Checked before anything is moved, since later steps delete the package files and
            // staging directory.
            state.ThrowIfErrorsOrCanceled();

            var distributionDefinition = state.GetDistributionBuilder().DistributionDefinition;

            return BuildPackageInstallerAsync(distributionDefinition, state);
        }

        /// <summary>
        /// Build the VELLEVIA Package Installer for the target distribution definition.
        /// </summary>
        /// <param name="distributionDefinition">The distribution to build the package installer for.</param>
        /// <param name="state">The state of the build</param>
        private async Task BuildPackageInstallerAsync(DistributionDefinition distributionDefinition,
                                                      DistributionBuildState state)
        {
            var packageFilePaths = NipkgHelpers.GetBuiltVelleviaPackagePaths(state.GetBuildArtifactsRecorder());
            List<Package> availablePackages = new List<Package>();

            // The certificates package is passed as available only when the distribution depends
            // on it.
            if (distributionDefinition.FindDependencyOnPackage(DistributionDefinition.NICertificatesPackage) != null)
            {
                availablePackages.Add(DistributionDefinition.NICertificatesPackage);
            }

            var fileService = state.GetFileIOService();
            using (var tempDirectory = fileService.CreateTemporaryDirectory(LongPath.GetTempPath()))
            {
                // Packages are moved out of the output directory so the installer output written
                // there is not mixed with the source packages.
                var tempPackageFilePaths = MovePackagesToTempDirectory(fileService, tempDirectory, packageFilePaths);
                // The staging directory is deleted after the move; the packages now exist only in
                // the temp directory, which is removed when the using block ends.
                state.QueryService<VelleviaPackageStagingDirectory>().First().Delete();
                state.ThrowIfErrorsOrCanceled();
                using (var tokenTranslator = state.GetCancellationToken().AllocateSystemTokenTranslator())
                {
                    try
                    {
                        var packageManager = state.GetHost().GetSharedExportedValue<PackageManagerWrapper>();
                        // Feed refresh failures are swallowed, so the installer is built from
                        // whatever feed data is already cached.
                        await TryUpdateRegisteredFeedsAsync(packageManager, tokenTranslator.SystemToken);
                        var deploymentPackageMetadata = PackageBuildHelpers.BuildDeploymentPackageMetadata(distributionDefinition);
                        PackageDeploymentCreationOptions deploymentCreationOptions;
                        // The read lock covers only reading the output options, not the
                        // long-running deployment call.
                        using (distributionDefinition.AcquireModelReadLock())
                        {
                            DeploymentOutputType outputType = distributionDefinition.DistributionOutput.GetIncludeDependenciesInInstaller() ?
                                                                  DeploymentOutputType.SelfContained :
                                                                  DeploymentOutputType.Partial;

                            bool forceStrictVersion = distributionDefinition.DistributionOutput.GetForceStrictVersionInInstaller();

                            deploymentCreationOptions = new PackageDeploymentCreationOptions(outputType, forceStrictVersion);
                        }

                        await packageManager.CreateDeploymentAsync(deploymentPackageMetadata,
                                                                    tempPackageFilePaths,
                                                                    availablePackages,
                                                                    distributionDefinition.OutputDirectory,
                                                                    deploymentCreationOptions,
                                                                    tokenTranslator.SystemToken);
                    }
                    catch (PackageManagerExecutionException packageManagerException)
                    {
                        state.GetBuildErrorsProvider().AddErrorAndAbortBuild(string.Format(CultureInfo.CurrentCulture,
                                                                                            Components.Resources.LocalizedStrings.DistributionDocument_ErrorFromVelleviaDeploymentCreation,
                                                                                            packageManagerException.UserVisibleMessage));
                    }
                    finally
                    {
                        // Runs even after a failure, so whatever the package manager left in the
                        // output directory is recorded.
                        RecordBuildArtifacts(state.GetBuildArtifactsRecorder(), distributionDefinition.OutputDirectory);
                    }
                }
            }
        }

        private async Task TryUpdateRegisteredFeedsAsync(PackageManagerWrapper packageManager,
                                                         CancellationToken tokenTranslatorSystemToken)
        {
            try
            {
                await packageManager.UpdateFeedsAsync(tokenTranslatorSystemToken);
            }
            catch (PackageManagerExecutionException)
            {
                // We don't need to do anything here.
            }
        }

        private void RecordBuildArtifacts(IDistributionBuildArtifactsRecorder artifactsRecorder,
                                          string outputDirectory)
        {
            // Only top-level files and folders are recorded; contents of subfolders are covered by
            // their folder entry.
            foreach (string file in LongPathDirectory.GetFiles(outputDirectory))
            {
                artifactsRecorder.RecordBuildArtifact(file);
            }

            foreach (string dir in LongPathDirectory.GetDirectories(outputDirectory))
            {
                artifactsRecorder.RecordBuildArtifact(dir);
            }
        }

        /// <summary>
        /// Move packages from their current location to a on in the temp directory
        /// </summary>
        /// <param name="fileService"> A <see cref="IDistributionBuildFileIOService"/> for moving files.</param>
        /// <param name="tempDirectory">A <see cref="TemporaryBuildDirectory"/> for the package to be moved into.</param>
        /// <param name="packageFilePaths">File paths of the packages to move.</param>
        /// <returns>File paths of the packages in the temp directory.</returns>
        private static List<string> MovePackagesToTempDirectory(IDistributionBuildFileIOService fileService,
                                                                TemporaryBuildDirectory tempDirectory,
                                                                IEnumerable<string> packageFilePaths)
        {
            var movedPackageFilePaths = new List<string>();
            foreach (var packageFilePath in packageFilePaths)
            {
                var movedPackagePath = LongPath.Combine(tempDirectory.DirectoryPath,
                                                        LongPath.GetFileName(packageFilePath));
                // Copy then delete rather than a move; the source is deleted only when the copy
                // succeeded, otherwise the source path is kept.
                if (!fileService.CopyFile(packageFilePath, movedPackagePath))
                {
                    movedPackageFilePaths.Add(packageFilePath);
                    continue;
                }
                fileService.DeleteFile(packageFilePath);
                movedPackageFilePaths.Add(movedPackagePath);
            }

            return movedPackageFilePaths;
        }
    }
}
