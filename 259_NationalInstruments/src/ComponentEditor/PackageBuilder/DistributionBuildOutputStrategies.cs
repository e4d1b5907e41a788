/*
 * Validates and finishes the output of a package distribution build, either by publishing the
 * built packages to a feed folder or by wrapping them into one installer deployment. Both
 * strategies first let their shared base class build the packages, then use
 * `GetBuiltNipkgFilePaths` to find the package files in the distribution's output directory. The
 * feed strategy checks the feed location before the build and afterwards copies the packages there
 * and creates or updates the feed. The installer strategy requires an empty output directory. It
 * moves the packages to a temporary folder, refreshes the package manager's feeds, writes the
 * deployment into the output directory and records what ends up there.
 */
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Base class for envoy services that report which distribution content types they can build.
    /// </summary>
    public abstract class DistributionBuildTargetSupportEnvoyService : EnvoyService, IDistributionBuildTargetSupport
    {
        /// <inheritdoc />
        public abstract bool SupportsDistributionBuild(DistributionContentType distributionContentType);
    }

    /// <summary>
    /// VELLEVIA public feed output strategy.
    /// </summary>
    public class VelleviaPackageOutputStrategy : VelleviaPackageOutputStrategyBase
    {
        /// <inheritdoc/>
        protected override void OnVerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // The base checks run first, and the feed checks add their own errors after them.
            base.OnVerifyBuildIsValid(distributionDefinition, distributionBuilder);
            CheckForInvalidFeedLocation(distributionDefinition, distributionBuilder);
        }

        /// <summary>
        /// Runs only when adding to a feed is turned on, and reports at most one error: the first
        /// failed check returns, in the order empty, bad characters, not rooted, equal to the
        /// output directory. A relative value such as "feed" passes the first two checks and is
        /// stopped by the rooted check.
        /// </summary>
        private static void CheckForInvalidFeedLocation(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            if (distributionDefinition.DistributionOutput.GetAddToFeedOnBuild())
            {
                var feedLocation = distributionDefinition.DistributionOutput.GetFeedLocation();
                if (string.IsNullOrWhiteSpace(feedLocation))
                {
                    distributionBuilder.AddError(LocalizedStrings.DistributionDocument_EmptyFeedLocation);
                    return;
                }

                // A location is taken as holding invalid characters when filtering out invalid
                // paths changes the string at all.
                var filteredFeedLocation = DistributionDefinition.FilterOutInvalidPaths(feedLocation);
                if (feedLocation != filteredFeedLocation)
                {
                    distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_InvalidCharsInFeedLocation));
                    return;
                }

                if (!LongPath.IsPathRooted(feedLocation))
                {
                    distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_InvalidRelativeFeedLocation));
                    return;
                }

                // A zero result means the two paths name the same folder, so packages copied to
                // the feed would land on top of the build output.
                if (LongPath.Compare(feedLocation, distributionDefinition.OutputDirectory) == 0)
                {
                    distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_FeedLocationCannotBeSameAsOutputDirectory));
                }
            }
        }
        /// <inheritdoc/>
        public override async Task<string> ConstructOutputAsync(DistributionDefinition distributionDefinition, IDistributionBuildStrategy distributionBuildStrategy, DistributionBuilder distributionBuilder)
        {
            // The base builds the packages into the output directory, and that directory is what
            // this method returns, whether or not a feed is updated.
            var outputDirectory = await base.ConstructOutputAsync(distributionDefinition, distributionBuildStrategy, distributionBuilder).ConfigureAwait(false);

            bool addToFeedOnBuild;
            // The option is read under the model read lock, and only its value is kept, so the
            // feed work that follows runs without holding the lock.
            using (distributionDefinition.AcquireModelReadLock())
            {
                addToFeedOnBuild = distributionDefinition.DistributionOutput.GetAddToFeedOnBuild();
            }

            if (addToFeedOnBuild)
            {
                await AddPackageToFeedAsync(distributionDefinition, distributionBuilder).ConfigureAwait(false);
            }
            
            return outputDirectory;
        }

        private static async Task AddPackageToFeedAsync(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // The packages are copied into the feed folder before the package manager is called,
            // so the feed tools work on files inside the feed.
            var feedLocation = distributionDefinition.DistributionOutput.GetFeedLocation();
            if (!distributionBuilder.CreateDirectory(feedLocation))
            {
                distributionBuilder.AddErrorAndAbortBuild(LocalizedStrings.DistributionDocument_FeedLocationError);
            }
            var packageFilePaths = GetBuiltNipkgFilePaths(distributionDefinition);
            var copiedPackagePaths = CopyPackageFileToFeedLocation(packageFilePaths, feedLocation, distributionBuilder);
            var host = distributionDefinition.Host;
            try
            {
                // If a feed already exists there, each copied package is added to it one at a
                // time. Otherwise the feed is created over the folder that now holds the copies,
                // and no package is added one by one.
                if (await FeedHelpers.FeedExistsAsync(host, feedLocation).ConfigureAwait(false))
                {
                    foreach (var copiedPackagePath in copiedPackagePaths)
                    {
                        await FeedHelpers.AddPackageToFeedAsync(host, feedLocation, copiedPackagePath).ConfigureAwait(false);
                    }
                }
                else
                {
                    await FeedHelpers.CreateFeedAsync(host, feedLocation).ConfigureAwait(false);
                }
            }
            catch (PackageManagerExecutionException ex)
            {
                var velleviaResponse = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorFromVelleviaFeedCreation, ex.UserVisibleErrorMessage);
                distributionBuilder.AddError(LocalizedStrings.DistributionDocument_ErrorFromVelleviaFeedCreation, velleviaResponse);
            }
        }

        /// <summary>
        /// Copy each package to the feed.
        /// </summary>
        /// <returns>Paths of the copied packages.</returns>
        private static List<string> CopyPackageFileToFeedLocation(IEnumerable<string> packageFilePaths, string feedDirectoryPath, DistributionBuilder distributionBuilder)
        {
            // Each package keeps its file name and goes straight into the feed folder. A package
            // with the same name from an earlier build is written over because `true` is passed.
            var newFilePaths = new List<string>();
            foreach (var packageFilePath in packageFilePaths)
            {
                var fileName = LongPath.GetFileName(packageFilePath);
                var packageFilePathInFeed = LongPath.Combine(feedDirectoryPath, fileName);
                distributionBuilder.CopyFile(packageFilePath, packageFilePathInFeed, true);
                newFilePaths.Add(packageFilePathInFeed);
            }
            return newFilePaths;
        }
    }

    /// <summary>
    /// VELLEVIA per-application installer output strategy.
    /// </summary>
    public class VelleviaPackageInstallerOutputStrategy : VelleviaPackageOutputStrategyBase
    {
        /// <inheritdoc/>
        public override async Task<string> ConstructOutputAsync(DistributionDefinition distributionDefinition, IDistributionBuildStrategy distributionBuildStrategy, DistributionBuilder distributionBuilder)
        {   
            // The packages are built by the base first, and any error or cancellation stops the
            // installer step here, before files are moved.
            await base.ConstructOutputAsync(distributionDefinition, distributionBuildStrategy, distributionBuilder).ConfigureAwait(false);
            distributionBuilder.ThrowIfErrorsOrCanceled();
            var packageFilePaths = GetBuiltNipkgFilePaths(distributionDefinition);
            List<Package> availablePackages = new List<Package>();
            // The certificates package is offered to the deployment as an available package only
            // when the distribution depends on it.
            if (distributionDefinition.FindDependencyOnPackage(DistributionDefinition.NiCertificatesPackage) != null)
            {
                // For NiCertificate support
                availablePackages.Add(DistributionDefinition.NiCertificatesPackage);
            }

                // The temporary folder sits under the system temp path, not the output directory,
                // so emptying the output does not reach the moved packages. Disposing it ends the
                // folder's use once the deployment is made.
                using (var tempDirectory = distributionBuilder.CreateTemporaryDirectory(LongPath.GetTempPath()))
                {
                    // We need to clean the feed before we create the package.
                    // This means that we need to:
                    // 1) move the files first to a temporary feed and
                    // 2) clean the output folder
                    // 3) create the deployment
                    var tempPackageFilePaths = MovePackagesToTempDirectory(distributionBuilder, tempDirectory, packageFilePaths);
                // If moving failed or the build was cancelled, stop before the package manager is
                // involved.
                distributionBuilder.ThrowIfErrorsOrCanceled();
                // The builder's cancellation token is converted to a system token so that the
                // async package manager calls can be cancelled.
                using (var tokenTranslator = distributionBuilder.CancellationToken.AllocateSystemTokenTranslator())
                    {
                        try
                        {
                            var packageManager = distributionBuilder.Host.GetSharedExportedValue<PackageManagerWrapper>();
                            // The feeds are refreshed before the deployment is created, so
                            // dependencies are resolved from current feed data.
                            await packageManager.UpdateFeedsAsync(tokenTranslator.SystemToken).ConfigureAwait(false);
                            distributionBuilder.ThrowIfErrorsOrCanceled();
                            var package = PackageBuildHelpers.BuildDeploymentPackageMetadata(distributionDefinition);
                            PackageDeploymentCreationOptions packageDeploymentCreationOptions;
                            using (distributionDefinition.AcquireModelReadLock())
                            {
                                // If dependencies are included in the installer, the deployment is
                                // self-contained. Otherwise it is a user package. The
                                // strict-version option is passed through as it is.
                                var deploymentOutputType =
                                    distributionDefinition.DistributionOutput.GetIncludeDependenciesInInstaller() ? DeploymentOutputType.SelfContained : DeploymentOutputType.UserPackage;
                                var forceVersions = distributionDefinition.DistributionOutput.GetForceStrictVersionInInstaller();
                                packageDeploymentCreationOptions = new PackageDeploymentCreationOptions(deploymentOutputType, forceVersions);
                            }
                            await packageManager.CreateDeploymentAsync(package, tempPackageFilePaths, availablePackages, distributionDefinition.OutputDirectory, packageDeploymentCreationOptions, tokenTranslator.SystemToken).ConfigureAwait(false);
                        }
                        catch (PackageManagerExecutionException ex)
                        {
                            // A package manager failure is reported as an error that aborts the
                            // build, with the manager's user-visible message placed into the
                            // localized text.
                            distributionBuilder.AddErrorAndAbortBuild(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorFromVelleviaDeploymentCreation, ex.UserVisibleErrorMessage));
                        }
                        finally
                        {
                            // Artifacts are recorded in `finally`, so whatever reached the output
                            // directory is listed even when creation failed or was cancelled.
                            RecordBuildArtifacts(distributionDefinition, distributionBuilder);
                        }
                    }
                }

            return distributionDefinition.OutputDirectory;
        }

        /// <summary>
        /// Lists each file and each directory directly inside the output directory as a build
        /// artifact. Nested items are covered by their top-level directory and are not listed one
        /// by one.
        /// </summary>
        private void RecordBuildArtifacts(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            foreach (var filepath in LongPathDirectory.GetFiles(distributionDefinition.OutputDirectory))
            {
                distributionBuilder.RecordBuildArtifact(filepath);
            }
            foreach (var directory in LongPathDirectory.GetDirectories(distributionDefinition.OutputDirectory))
            {
                distributionBuilder.RecordBuildArtifact(directory);
            }
        }

        /// <summary>
        /// Copies each package into the temporary folder under its own file name, then deletes the
        /// original. The output directory is left without packages, and the new paths are returned
        /// in the same order.
        /// </summary>
        private static List<string> MovePackagesToTempDirectory(DistributionBuilder distributionBuilder, TemporaryBuildDirectory tempDirectory, IEnumerable<string> packageFilePaths)
        {
            var newFilePaths = new List<string>();
            foreach (var path in packageFilePaths)
            {
                var newFilePath = LongPath.Combine(tempDirectory.DirectoryPath, LongPath.GetFileName(path));
                distributionBuilder.CopyFile(path, newFilePath);
                distributionBuilder.DeleteFile(path);
                newFilePaths.Add(newFilePath);
            }
            return newFilePaths;
        }

        /// <inheritdoc/>
        protected override void OnVerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            base.OnVerifyBuildIsValid(distributionDefinition, distributionBuilder);
            // The output directory has to be empty because the deployment is written there and
            // everything in it is later recorded as an artifact.
            PackageBuildHelpers.EnsureEmptyOutputDirectory(distributionBuilder, distributionDefinition.OutputDirectory);
        }
    }
}
