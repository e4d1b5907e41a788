/*
 * Builds an installer output on top of the shared package build. The base build runs first, then
 * its built nipkg files are moved out of the output directory into a temporary directory.
 * PackageManagerWrapper then creates a deployment from them in the output directory, and the
 * certificates package is added as a custom dependency when the definition depends on it. A
 * package manager failure is reported through AddErrorAndAbortBuild. Whether the deployment
 * succeeds or fails, every top-level file and directory left in the output directory is recorded
 * as a build artifact, which is why validation also requires that directory to start empty.
 */
using System.Threading.Tasks;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.PackageManagement;
using LongPath = NationalInstruments.Core.IO.LongPath;
using LongPathDirectory = NationalInstruments.Core.IO.LongPathDirectory;
using NationalInstruments.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Defines the behavior for creating a distribution output of type Vellevia Package Installer.
    /// </summary>
    public class VelleviaPackageInstallerOutputStrategy : VelleviaPackageOutputStrategyBase
    {
        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1031", Justification = "Build steps are encapsulated and record their own exceptions.")]
        public override async Task<string> ConstructOutputAsync(DistributionDefinition distributionDefinition, IDistributionBuildStrategy distributionBuildStrategy, DistributionBuilder distributionBuilder)
        {
            // The package files must exist before an installer can be made from them, so the
            // shared build runs first and any recorded error or cancellation is checked before
            // going on.
            await base.ConstructOutputAsync(distributionDefinition, distributionBuildStrategy, distributionBuilder);
            distributionBuilder.ThrowIfErrorsOrCanceled();

            // These paths point into the output directory; they are moved away below before the
            // deployment is created.
            var packageFiles = VelleviaPackageOutputStrategyBase.GetBuiltNipkgFilePaths(distributionDefinition);

            var customDependencies = new List<Package>();
            // A non-null lookup result means the definition depends on the certificates package,
            // so the deployment must carry it as an extra dependency.
            if (distributionDefinition.FindDependencyOnPackage(DistributionDefinition.NiCertificatesPackage) != null)
            {
                customDependencies.Add(DistributionDefinition.NiCertificatesPackage);
            }

            // Need to build the installer out of a separate directory, because ni-package-manager.exe attempts to consume all of *.nipkg files in a particular directory
            using (var tempDirectory = distributionBuilder.CreateTemporaryDirectory(LongPath.GetTempPath()))
            {
                // Each package is copied to the temporary directory and then deleted from its
                // original location. The returned temporary paths are what the deployment
                // consumes, and they are only valid until the temporary directory is disposed at
                // the end of this using block.
                var tempPackageFilePaths = MovePackagesToTempDirectory(distributionBuilder, tempDirectory, packageFiles);
                distributionBuilder.ThrowIfErrorsOrCanceled();

                // Synchronize CancellationToken
                using (var tokenTranslator = ((CancellationTokenBase)distributionBuilder.CancellationToken).AllocateSystemTokenTranslator())
                {
                    try
                    {
                        // The wrapper is resolved from the builder's host as a shared export, so
                        // the same instance may serve other builds.
                        var packageManagerWrapper = distributionBuilder.Host.GetSharedExportedValue<PackageManagerWrapper>();
                        var package = PackageBuildHelpers.BuildDeploymentPackageMetadata(distributionDefinition);
                        bool includeDependenciesInDeployment;
                        using (distributionDefinition.AcquireModelReadLock())
                        {
                            // The setting is passed as is: when the installer is set to include
                            // dependencies, true is passed for this argument. Read under the
                            // model lock to get a consistent value.
                            includeDependenciesInDeployment = distributionDefinition.DistributionOutput.GetIncludeDependenciesInInstaller();
                        }

                        // The translator's System token is passed so the builder's cancellation
                        // reaches the package manager call.
                        await packageManagerWrapper.CreateDeploymentAsync(package, tempPackageFilePaths, customDependencies, distributionDefinition.OutputDirectory, includeDependenciesInDeployment, tokenTranslator.SystemToken);
                    }
                    catch (PackageManagerExecutionException ex)
                    {
                        // The package manager's user-visible message is placed into the localized
                        // error text.
                        distributionBuilder.AddErrorAndAbortBuild(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorFromVelleviaDeploymentCreation, ex.UserVisibleErrorMessage));
                    }
                    finally
                    {
                        // It is possible (i.e. package manager like to do this) to have product-specific remnants of an installer or feed.
                        // Only record build artifacts that should be included for this product.
                        RecordBuildArtifacts(distributionDefinition, distributionBuilder);
                    }
                }
            }

            // The output directory is returned even though the artifacts inside it were recorded
            // individually.
            return distributionDefinition.OutputDirectory;
        }

        /// <summary>
        /// Only the direct children of the output directory are recorded, with no recursion.
        /// Because this runs from the finally block, partial results of a failed deployment are
        /// recorded too.
        /// </summary>
        private static void RecordBuildArtifacts(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            foreach (var file in LongPathDirectory.GetFiles(distributionDefinition.OutputDirectory))
            {
                distributionBuilder.RecordBuildArtifact(file);
            }
            foreach (var directory in LongPathDirectory.GetDirectories(distributionDefinition.OutputDirectory))
            {
                distributionBuilder.RecordBuildArtifact(directory);
            }
        }

        private static List<string> MovePackagesToTempDirectory(DistributionBuilder distributionBuilder, TemporaryBuildDirectory tempDirectory, IEnumerable<string> packageFilePaths)
        {
            var tempPackageFilePaths = new List<string>();

            foreach (var packageFilePath in packageFilePaths)
            {
                var filePath = LongPath.Combine(tempDirectory.DirectoryPath, LongPath.GetFileName(packageFilePath));
                distributionBuilder.CopyFile(packageFilePath, filePath);
                distributionBuilder.DeleteFile(packageFilePath);
                tempPackageFilePaths.Add(filePath);
            }
            return tempPackageFilePaths;
        }

        /// <inheritdoc />
        protected override void OnVerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // An output directory that starts empty ensures that RecordBuildArtifacts picks up
            // only what this build produced.
            base.OnVerifyBuildIsValid(distributionDefinition, distributionBuilder);

            PackageBuildHelpers.EnsureEmptyOutputDirectory(distributionBuilder, distributionDefinition.OutputDirectory);
        }
    }
}
