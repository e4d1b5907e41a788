/*
 * Copies every package path recorded as a built artifact into a feed directory, then either adds
 * each copied file to an existing feed or creates a feed at that directory. ExecuteCoreAsync
 * passes the stored feed location to AddPackagesToFeedAsync. That method makes sure the directory
 * exists and gets the destination paths from CopyPackageFilesToFeedLocation. It then checks for
 * recorded errors or cancellation, and only after that calls the package manager through
 * FeedHelpers. Package manager failures are recorded as build errors rather than thrown.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.PackageManagement;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// A build step for copying VELLEVIA packages to a feed
    /// </summary>
    internal class AddPackagesToFeedDistributionBuildStep : DistributionBuildStep
    {
        /// <summary>
        /// Set once by the constructor and passed unchanged to every execution of this step.
        /// </summary>
        private readonly string _feedLocation;

        /// <summary>
        /// Creates a build step for VELLEVIA packages
        /// </summary>
        /// <param name="feedLocation">A file path to the location for the feed.</param>
        public AddPackagesToFeedDistributionBuildStep(string feedLocation)
            : base(DistributionBuildPhases.OutputConstruction)
        {
            _feedLocation = feedLocation;
        }

        /// <summary>
        /// Executes the actual build step.
        /// </summary>
        /// <param name="state">state information relevant to the entire distribution build.</param>
        protected override Task ExecuteCoreAsync(DistributionBuildState state)
        {
            return AddPackagesToFeedAsync(state, _feedLocation);
        }

        private static async Task AddPackagesToFeedAsync(DistributionBuildState state, string feedLocation)
        {
            var fileService = state.GetFileIOService();
            var errorsProvider = state.GetBuildErrorsProvider();
            var buildArtifactsRecorder = state.GetBuildArtifactsRecorder();

            // The directory has to exist before files are copied into it; a failed creation is
            // reported through the errors provider instead of stopping right here.
            if (!fileService.CreateDirectory(feedLocation))
            {
                errorsProvider.AddErrorAndAbortBuild(LocalizedStrings.DistributionDocument_FeedLocationError);
            }

            IEnumerable<string> velleviaPackages = NipkgHelpers.GetBuiltVelleviaPackagePaths(buildArtifactsRecorder);
            var copiedPackages = CopyPackageFilesToFeedLocation(velleviaPackages, feedLocation, fileService);
            // Stops the step when errors have been recorded, such as a failed directory creation,
            // or when the build was canceled, so no feed operation runs after a failed setup.
            state.ThrowIfErrorsOrCanceled();
            ICompositionHost host = state.GetHost();
            try
            {
                // For an existing feed, each copied file is added one at a time in copy order; for
                // a new feed only CreateFeedAsync is called, after the files are already in the
                // directory.
                if (await FeedHelpers.FeedExistsAsync(host, feedLocation))
                {
                    foreach (var package in copiedPackages)
                    {
                        await FeedHelpers.AddPackageToFeedAsync(host, feedLocation, package);
                    }
                }
                else
                {
                    await FeedHelpers.CreateFeedAsync(host, feedLocation);
                }
            }
            catch (PackageManagerExecutionException e)
            {
                string message = string.Format(CultureInfo.CurrentCulture,
                                               LocalizedStrings.DistributionDocument_ErrorFromVelleviaFeedCreation,
                                               e.UserVisibleMessage);
                // The exception is not rethrown. The error is recorded with AddError rather than
                // AddErrorAndAbortBuild, so the step itself completes normally.
                errorsProvider.AddError(LocalizedStrings.DistributionDocument_ErrorFromVelleviaFeedCreation, message);
            }

        }

        private static List<string> CopyPackageFilesToFeedLocation(IEnumerable<string> packageFilePaths,
                                                                   string feedDirectoryPath,
                                                                   IDistributionBuildFileIOService fileService)
        {
            List<string> newPackagePaths = new List<string>();

            foreach (var packagePath in packageFilePaths)
            {
                string fileName = LongPath.GetFileName(packagePath);
                // Only the file name is kept, so every package lands flat in the feed root:
                // out\a.nipkg with feed directory feed becomes feed\a.nipkg. Two sources with the
                // same file name map to one destination, and the later copy overwrites the earlier
                // one while both entries stay in the returned list.
                string destinationPath = LongPath.Combine(feedDirectoryPath, fileName);
                fileService.CopyFile(packagePath, destinationPath, overwrite: true);
                newPackagePaths.Add(destinationPath);
            }

            return newPackagePaths;
        }
    }
}
