/*
 * Builds a plain package output and can also publish it to a package feed. Validation applies only
 * when add-to-feed is enabled: the feed location must be free of invalid characters, non-empty,
 * rooted and different from the output directory. After the shared build, the add-to-feed setting
 * is read again under the model read lock. If it is enabled, the built nipkg files are copied into
 * the feed folder, and then either each one is added to an existing feed or a new feed is created
 * there. Package manager failures during the feed step are recorded with AddError rather than
 * AddErrorAndAbortBuild.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Defines the behavior for creating a distribution output of type Vellevia Package.
    /// </summary>
    public class VelleviaPackageOutputStrategy : VelleviaPackageOutputStrategyBase
    {
        /// <inheritdoc />
        protected override void OnVerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            base.OnVerifyBuildIsValid(distributionDefinition, distributionBuilder);

            CheckForInvalidFeedLocation(distributionDefinition, distributionBuilder);

            // This test also catches whitespace-only locations, so a blank feed location can
            // record this error in addition to one from CheckForInvalidFeedLocation.
            if (distributionDefinition.DistributionOutput.GetAddToFeedOnBuild() && string.IsNullOrWhiteSpace(distributionDefinition.DistributionOutput.GetFeedLocation()))
            {
                distributionBuilder.AddError(LocalizedStrings.DistributionDocument_FeedLocationError);
            }
        }

        /// <summary>
        /// The checks form an else-if chain, so this method records at most one error, and the
        /// first failing rule wins.
        /// </summary>
        private static void CheckForInvalidFeedLocation(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            if (distributionDefinition.DistributionOutput.GetAddToFeedOnBuild())
            {
                var feedLocation = distributionDefinition.DistributionOutput.GetFeedLocation();
                var filteredFeedLocation = DistributionDefinition.FilterOutInvalidPaths(feedLocation);

                // Any difference means the filter changed the string, which is taken as the
                // location containing invalid characters.
                if (feedLocation != filteredFeedLocation)
                {
                    distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_InvalidCharsInFeedLocation));
                }
                else if (string.IsNullOrEmpty(feedLocation))
                {
                    distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_EmptyFeedLocation));
                }
                else if (!string.IsNullOrEmpty(feedLocation) && !LongPath.IsPathRooted(feedLocation))
                {
                    distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_InvalidRelativeFeedLocation));
                }
                else if (LongPath.Compare(feedLocation, distributionDefinition.OutputDirectory) == 0)
                {
                    distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_FeedLocationCannotBeSameAsOutputDirectory));
                }
            }
        }

        /// <inheritdoc />
        public override async Task<string> ConstructOutputAsync(DistributionDefinition distributionDefinition, IDistributionBuildStrategy distributionBuildStrategy, DistributionBuilder distributionBuilder)
        {
            // The base result is treated as the output directory and returned unchanged after any
            // feed step.
            var buildArtifact = await base.ConstructOutputAsync(distributionDefinition, distributionBuildStrategy, distributionBuilder);

            var outputDirectory = buildArtifact;

            bool addToFeedOnBuild;
            // The setting is read under the model read lock so that a consistent value is used.
            using (distributionDefinition.AcquireModelReadLock())
            {
                addToFeedOnBuild = distributionDefinition.DistributionOutput.GetAddToFeedOnBuild();
            }

            if (addToFeedOnBuild)
            {
                await AddPackageToFeedAsync(distributionDefinition, distributionBuilder);
            }

            return outputDirectory;
        }

        private static async Task AddPackageToFeedAsync(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            var feedLocation = distributionDefinition.DistributionOutput.GetFeedLocation();

            // Make sure the feed directory exists
            // Create this outside the try/catch so we can give a better error message
            if (!distributionBuilder.CreateDirectory(feedLocation))
            {
                distributionBuilder.AddErrorAndAbortBuild(LocalizedStrings.DistributionDocument_FeedLocationError);
            }

            var packageFilePaths = VelleviaPackageOutputStrategyBase.GetBuiltNipkgFilePaths(distributionDefinition);
            // Files are copied with overwrite, so a package of the same file name already in the
            // feed folder is replaced. The originals stay in the output directory.
            var copiedPackagePaths = CopyPackageFileToFeedLocation(packageFilePaths, feedLocation, distributionBuilder);

            var host = distributionDefinition.Host;

            try
            {
                // For an existing feed, each copied package is added one by one. Otherwise the
                // feed is created over the folder, which already holds the copied packages, and no
                // per-package add is made.
                bool feedExists = await FeedHelpers.FeedExistsAsync(host, feedLocation);
                if (feedExists)
                {
                    foreach (var packagePath in copiedPackagePaths)
                    {
                        await FeedHelpers.AddPackageToFeedAsync(host, feedLocation, packagePath);
                    }
                }
                else
                {
                    await FeedHelpers.CreateFeedAsync(host, feedLocation);
                }
            }
            catch (PackageManagerExecutionException ex)
            {
                var descriptionString = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorFromVelleviaFeedCreation, ex.UserVisibleErrorMessage);
                // Only an error is recorded here; the build is not aborted, and
                // ConstructOutputAsync still returns the output directory.
                distributionBuilder.AddError(LocalizedStrings.DistributionDocument_ErrorFromVelleviaFeedCreation, descriptionString);
            }
        }

        /// <summary>
        /// Returns the feed-side paths in the same order as the input paths.
        /// </summary>
        private static List<string> CopyPackageFileToFeedLocation(IEnumerable<string> packageFilePaths, string feedDirectoryPath, DistributionBuilder distributionBuilder)
        {
            var tgtPackageFilePaths = new List<string>();

            foreach (var packageFilePath in packageFilePaths)
            {
                var fileName = LongPath.GetFileName(packageFilePath);

                var targetPackageFilePath = LongPath.Combine(feedDirectoryPath, fileName);
                distributionBuilder.CopyFile(packageFilePath, targetPackageFilePath, overwriteExistingFile: true);
                tgtPackageFilePaths.Add(targetPackageFilePath);
            }
            return tgtPackageFilePaths;
        }
    }
}
