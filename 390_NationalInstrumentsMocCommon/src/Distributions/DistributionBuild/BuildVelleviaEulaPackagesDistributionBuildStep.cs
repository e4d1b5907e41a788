using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Distributions.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// The BuildVelleviaEulaPackagesDistributionBuildStep builds VELLEVIA Packages for EULAs that are specified in the distribution output.
    /// </summary>
    internal class BuildVelleviaEulaPackagesDistributionBuildStep : DistributionBuildStep
    {
        /// <summary>
        /// BuildVelleviaEulaPackagesDistributionBuildStep constructs a build step for building the VELLEVIA Packages for EULAs.
        /// </summary>
        public BuildVelleviaEulaPackagesDistributionBuildStep()
            : base(DistributionBuildPhases.OutputConstruction)
        {
        }

        /// <summary>
        /// Executes the action of this build step, using the specified distribution build state.
        /// </summary>
        /// <param name="state">The distribution build state.</param>
        protected override async Task ExecuteCoreAsync(DistributionBuildState state)
        {
            var eulaPaths = state.QueryService<EulaPathListService>();
            // The same EULA file listed by several services is packaged only once, comparing paths
            // with the long-path rules.
            var eulaRtfFilePaths = eulaPaths.SelectMany(s => s.RichTextFilePaths).Distinct(LongPath.PathEqualityComparer);

            foreach (string rtfFilePath in eulaRtfFilePaths)
            {
                await CreateEulaPackageAsync(rtfFilePath, state);
            }
        }

        /// <summary>
        /// A helper method to create the EULA package.
        /// </summary>
        /// <param name="eulaSourceFilePath">The EULA source file path.</param>
        /// <param name="state">The DistributionBuildState.</param>
        private static async Task CreateEulaPackageAsync(string eulaSourceFilePath, DistributionBuildState state)
        {
            var fileService = state.GetFileIOService();
            var distributionDefinition = state.GetDistributionBuilder().DistributionDefinition;
            
            using (var tempDirectory = fileService.CreateTemporaryDirectory(distributionDefinition.OutputDirectory))
            {
                string eulaPackageName = PackageBuildHelpers.GetEulaPackageName(eulaSourceFilePath, distributionDefinition);
                string eulaStagingDirectoryPath = LongPath.Combine(tempDirectory.DirectoryPath, eulaPackageName);
                // A leftover staging folder from a package of the same name is removed first, so
                // stale files are not packed and the control file, written without overwrite, can
                // be created.
                if (LongPathDirectory.Exists(eulaStagingDirectoryPath))
                {
                    if (!fileService.DeleteDirectory(eulaStagingDirectoryPath, true))
                    {
                        // Throws this exception so that it can be handled by the calling code.
                        throw new DistributionBuildAbortedDueToErrorException();
                    }
                }

                string eulaControlDirectoryPath = LongPath.Combine(eulaStagingDirectoryPath, "control");
                if (!fileService.CreateDirectory(eulaControlDirectoryPath))
                {
                    throw new DistributionBuildAbortedDueToErrorException();
                }

                string eulaDataDirectoryPath = LongPath.Combine(eulaStagingDirectoryPath, "data");
                if (!fileService.CreateDirectory(eulaDataDirectoryPath))
                {
                    throw new DistributionBuildAbortedDueToErrorException();
                }

                // The EULA is placed under data with its original file name; two EULAs with the
                // same file name map to the same package name and destination.
                string destinationEulaFilePath = LongPath.Combine(eulaDataDirectoryPath, LongPath.GetFileName(eulaSourceFilePath));
                if (!fileService.CopyFile(eulaSourceFilePath, destinationEulaFilePath))
                {
                    throw new DistributionBuildAbortedDueToErrorException();
                }

                // The result is ignored; a failed write is expected to be reported through the
                // build errors, which the next check picks up.
                GenerateEulaControlFile(eulaControlDirectoryPath, eulaSourceFilePath, distributionDefinition, fileService);

                // Check to see if there were any errors that happened
                state.ThrowIfErrorsOrCanceled();
                await NipkgHelpers.GenerateNipkgAsync(state, eulaStagingDirectoryPath, distributionDefinition.OutputDirectory);
                // The package path is recorded even though GenerateNipkgAsync only had the output
                // directory; it must match the name used by BuildPackageFilePath.
                state.GetBuildArtifactsRecorder().RecordBuildArtifact(PackageBuildHelpers.BuildPackageFilePath(distributionDefinition, eulaPackageName));

                // Check to see if there were any errors that happened
                state.ThrowIfErrorsOrCanceled();
            }
        }

        /// <summary>
        /// Generates a VELLEVIA control file in the specified directory for the EULA.
        /// </summary>
        /// <param name="eulaControlDirectory">The EULA control directory path.</param>
        /// <param name="eulaFileNameOrPath">The UI EULA file name or path.</param>
        /// <param name="distributionDefinition">The <see cref="DistributionDefinition"/> object.</param>
        /// <param name="fileService">The file IO service.</param>
        /// <returns>A boolean indicating whether the VELLEVIA control document was generated.</returns>
        private static bool GenerateEulaControlFile(string eulaControlDirectory,
                                                    string eulaFileNameOrPath,
                                                    DistributionDefinition distributionDefinition,
                                                    IDistributionBuildFileIOService fileService)
        {
            StringBuilder eulaControlBuilder = new StringBuilder();

            string eulaPackageName = PackageBuildHelpers.GetEulaPackageName(eulaFileNameOrPath, distributionDefinition);
            string eulaFileName = LongPath.GetFileNameWithoutExtension(eulaFileNameOrPath);

            DistributionOutput distributionOutput = distributionDefinition.DistributionOutput;

            AppendControlFileLine(eulaControlBuilder, "Package", eulaPackageName);
            // Lowercasing the version keeps letters in prerelease parts in a single case in the
            // control file.
            AppendControlFileLine(eulaControlBuilder, "Version", distributionDefinition.Version.ToString().ToLowerInvariant());
            AppendControlFileLine(eulaControlBuilder, "Conflicts", "ni-package-manager");
            AppendControlFileLine(eulaControlBuilder, "Architecture", "windows_x64");
            AppendControlFileLine(eulaControlBuilder, "Description", "End-User License Agreement");

            // Maintainer is written only for output types that allow the maintainer email
            // property; without an email the bare name is used, else "Name <email>".
            if (distributionOutput.IsAttachedPropertyAllowed(VelleviaDistributionOutputType.MaintainerEmailPropertySymbol))
            {
                using (distributionOutput.AcquireModelReadLock())
                {
                    if (string.IsNullOrWhiteSpace(VelleviaDistributionOutputTypeHelpers.GetMaintainerEmail(distributionOutput)))
                    {
                        AppendControlFileLine(eulaControlBuilder, "Maintainer", VelleviaDistributionOutputTypeHelpers.GetMaintainerName(distributionOutput));
                    }
                    else
                    {
                        AppendControlFileLine(eulaControlBuilder,
                                              "Maintainer",
                                              VelleviaDistributionOutputTypeHelpers.GetMaintainerName(distributionOutput) + " <" +
                                              VelleviaDistributionOutputTypeHelpers.GetMaintainerEmail(distributionOutput) + ">");
                    }
                }
            }

            AppendControlFileLine(eulaControlBuilder, "Section", "Infrastructure");
            AppendControlFileLine(eulaControlBuilder, "XB-Plugin", "eula");
            AppendControlFileLine(eulaControlBuilder, "XB-DisplayName", eulaFileName);
            AppendControlFileLine(eulaControlBuilder, "XB-UserVisible", "no");
            AppendControlFileLine(eulaControlBuilder, "XB-EulaTitle", eulaFileName);
            AppendControlFileLine(eulaControlBuilder, "XB-EulaPriority", "0");
            
            return fileService.WriteToFile(LongPath.Combine(eulaControlDirectory, "control"),
                                            eulaControlBuilder.ToString(),
                                            append: false);
        }

        /// <summary>
        /// Writes one "Key: value" line; values containing line breaks would start a new field.
        /// </summary>
        private static void AppendControlFileLine(StringBuilder controlBuilder,
                                                  string key,
                                                  string value)
        {
            controlBuilder.AppendLine($"{key}: {value}");
        }
    }
}
