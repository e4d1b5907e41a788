using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Xml.Serialization;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Threading.Tasks;
using System.Text;
using NationalInstruments.ComponentEditor.Resources;
using MessageBox = NationalInstruments.Controls.MessageBoxBase;


namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// A distribution output strategy that produces NIPKGs
    /// </summary>
    public class VelleviaPackageOutputStrategyBase : DistributionOutputStrategyBase
    {
        // Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="VelleviaPackageOutputStrategyBase"/> class.
        /// </summary>
        public VelleviaPackageOutputStrategyBase()
        {
        }
                        
        /// <inheritdoc/>
        public override async Task<string> ConstructOutputAsync(DistributionDefinition distributionDefinition, IDistributionBuildStrategy distributionBuildStrategy, DistributionBuilder distributionBuilder)
        {
            // Only rooted definitions build anything here; an unrooted one still returns the
            // output directory, but no package is produced and no artifact is recorded.
            if (distributionDefinition.Rooted)
            {
                // The temporary layout is disposed when this block ends, so every step that reads
                // the control or payload directories must finish inside it.
                using (TemporaryBuildDirectory baseTempDir = distributionBuilder.CreateTemporaryDirectory(distributionDefinition.OutputDirectory))
                {
                    // This must run before anything else because it sets _controlDir, _payloadDir
                    // and _baseVelleviaOutputDir, which the instructions, manifest and package steps
                    // all read.
                    ConstructDirectories(distributionDefinition, distributionBuilder, baseTempDir);

                    // Make an instructions file for the distribution to use
                    var instructions = new VelleviaPackageInstructions(_payloadDir);
                    // The instructions object is registered as a service so that code plugins can
                    // add to it during the content build; BuildNipkgAsync later checks that this
                    // same instance is still registered.
                    distributionBuilder.SetService(instructions);

                    // Build the item contents of the distribution with the provided build strategy.
                    // Because LabVIEW adds any item with an installable location to the Addons folder, we'll target that directory on principle for all new distributions.
                    // Other data locations are also valid based on how each of those packages are installed.
                    // But any new dependencies on items outside of the Addons folder also requires an install script that will install the dependencies
                    string contentOutputDir = Core.IO.LongPath.Combine(_payloadDir, GetAddonsDirectoryForDistribution(distributionDefinition));
                    // Contents go under the payload's Addons path, which is the same path
                    // GenerateManifest and GetBasePayloadDirectory compute, so the manifest ends
                    // up beside the built items.
                    await distributionBuildStrategy.BuildDistributionContentsAsync(distributionDefinition, contentOutputDir, distributionBuilder);

                    // Stops before the manifest and package are written if the content build
                    // reported errors or was canceled.
                    distributionBuilder.ThrowIfErrorsOrCanceled();

                    // Generate the nimanifest that will be embedded into the NIPKG
                    GenerateManifest(distributionDefinition, distributionBuilder);

                    // Build the NIPKG file
                    await BuildNipkgAsync(distributionDefinition, distributionBuilder, instructions);

                    // Record the NIPKG file as a build artifact
                    string outputFile = PackageBuildHelpers.BuildPackageFilePath(distributionDefinition, VelleviaPackageDistributionOutputTypeBaseHelpers.GetVelleviaPackageName(distributionDefinition.DistributionOutput));
                    // The recorded path comes from the definition's output directory, version and
                    // package name, so it has to match the file name that GenerateNipkgAsync
                    // writes.
                    distributionBuilder.RecordBuildArtifact(outputFile);
                }
            }
            // This returns the output directory and not the package file path, even when the build
            // succeeds.
            return distributionDefinition.OutputDirectory;
        }

        /// <inheritdoc/>
        protected override void OnVerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // Check package name
            CheckForInvalidPackageName(distributionDefinition, distributionBuilder);

            // Check for dupes of existing nipkg name
            CheckForDuplicatePackageNames(distributionDefinition, distributionBuilder);

            // Check for maintainer info
            CheckForInvalidMaintainerSettings(distributionDefinition, distributionBuilder);
        }

        /// <summary>
        /// The manifest is written as "package.nimanifest" in the payload Addons directory.
        /// </summary>
        internal const string ManifestFileName = "package";

        public const string ControlDirectoryName = "control";

        /// <summary>
        /// The name of the directory that contains the build output
        /// </summary>
        public const string DataDirectoryName = "data";

        private const string AddonsDirectoryName = "Addons";

        /// <summary>
        /// These three paths are instance state set by ConstructDirectories, so a single strategy
        /// instance is good for only one build at a time.
        /// </summary>
        private string _baseVelleviaOutputDir;

        private string _controlDir;

        private string _payloadDir;

        /// <summary>
        /// Both the maintainer e-mail and the maintainer name are required; if either one is empty,
        /// the build is aborted at once rather than just recording an error.
        /// </summary>
        private static void CheckForInvalidMaintainerSettings(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            DistributionOutput output = distributionDefinition.DistributionOutput;
            if (string.IsNullOrEmpty(VelleviaPackageDistributionOutputTypeBaseHelpers.GetMaintainerEmail(output)) || string.IsNullOrEmpty(VelleviaPackageDistributionOutputTypeBaseHelpers.GetMaintainerName(output)))
            {
                distributionBuilder.AddErrorAndAbortBuild(LocalizedStrings.DistributionDocument_VelleviaAuthorError);
            }
        }

        private static void CheckForInvalidPackageName(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            DistributionOutput output = distributionDefinition.DistributionOutput;
            // A custom name is always checked. A generated name is reported as invalid only when
            // Company and Product are both set, because an empty value is expected to be caught
            // somewhere else.
            if (output.GetOverrideVelleviaPackageName())
            {
                if (!VelleviaPackageDistributionOutputTypeBaseHelpers.HasValidVelleviaPackageName(distributionDefinition.DistributionOutput))
                {
                    distributionBuilder.AddError(LocalizedStrings.DistributionDocument_InvalidPackageNameFormat_Custom);
                }
            }
            else
            {
                if (!VelleviaPackageDistributionOutputTypeBaseHelpers.HasValidVelleviaPackageName(distributionDefinition.DistributionOutput) && !string.IsNullOrEmpty(distributionDefinition.Company) && !string.IsNullOrEmpty(distributionDefinition.Product))
                {
                    distributionBuilder.AddError(LocalizedStrings.DistributionDocument_InvalidPackageNameFormat);
                }
            }
        }

        /// <summary>
        /// The comparison ignores case, so "Foo" and "foo" conflict. An error is added for each
        /// matching reference, so several matches give several errors.
        /// </summary>
        private static void CheckForDuplicatePackageNames(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            Project definitionProject = distributionDefinition.ReferencingEnvoy.Project;

            foreach (AbstractedPackageReference reference in definitionProject.GetAbstractedPackageReferences())
            {
                if (string.Equals(reference.VelleviaPackageName, VelleviaPackageDistributionOutputTypeBaseHelpers.GetVelleviaPackageName(distributionDefinition.DistributionOutput), StringComparison.OrdinalIgnoreCase))
                {
                    distributionBuilder.AddError(LocalizedStrings.DistributionDocument_NameConflict);
                }
            }
        }

        /// <summary>
        /// The manifest is written only when at least one member goes into the Addons root with an
        /// installable location; otherwise nothing is written and no artifact is recorded.
        /// </summary>
        private void GenerateManifest(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // This check copied from the shared addon strategy - I don't love that the source model to strategy connection is established here, but I'll do it because I'm already duplicating the source model's built-in Addons directory
            if (distributionDefinition.MemberItems.Any(m => m.RootLocation == VelleviaRootLocation.Addons
                                                         && m.GetMemberContentType().HasInstallableLocation))
            {
                using (distributionDefinition.AcquireModelReadLock())
                {
                    string targetPath = GetAddonsDirectoryForDistribution(distributionDefinition);
                    // The version string is passed twice, in the package-version slot and again in
                    // the last slot.
                    var manifest = new Composition.NIManifest(VelleviaPackageDistributionOutputTypeBaseHelpers.GetVelleviaPackageName(distributionDefinition.DistributionOutput),
                                                    distributionDefinition.Version.ToString(),
                                                    Composition.NIManifestArchitecture.NI_ANY_CPU,
                                                    distributionDefinition.Description,
                                                    VelleviaPackageDistributionOutputTypeBaseHelpers.GetPackageDisplayName(distributionDefinition.DistributionOutput),
                                                    VelleviaPackageDistributionOutputTypeBaseHelpers.GetMaintainerName(distributionDefinition.DistributionOutput),
                                                    distributionDefinition.Version.ToString());

                    // This path must match the content output directory used in
                    // ConstructOutputAsync, so the manifest sits inside the distribution's
                    // versioned Addons folder.
                    string path = LongPath.Combine(_payloadDir, targetPath, VelleviaPackageOutputStrategyBase.ManifestFileName + ".nimanifest");
                    distributionBuilder.RecordBuildArtifact(path);

                    var serializer = new XmlSerializer(typeof(Composition.NIManifest));
                    using (var stream = new MemoryStream())
                    {
                        serializer.Serialize(stream, manifest);
                        stream.Flush();
                        // XmlSerializer writes UTF-8 with a BOM by default, so this decoded string
                        // can begin with U+FEFF.
                        distributionBuilder.WriteToFile(path, Encoding.UTF8.GetString(stream.ToArray()), false);
                    }
                }
            }
        }

        /// <summary>
        /// The order matters: the control file, then the instructions, then the package, because
        /// the package is built from the control and data directories that are filled in first.
        /// </summary>
        private async Task BuildNipkgAsync(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder, VelleviaPackageInstructions instructions)
        {
            // Create the contents file (control file)
            NipkgHelpers.GenerateControlFile(distributionDefinition, _controlDir);

            // Make a final check that the instructions file didn't get replaced by a badly-behaved code plugin (would need to produce an install script to get the contents into place)
            Log.Assert(272544792u, (instructions == distributionBuilder.QueryService<VelleviaPackageInstructions>().FirstOrDefault()), "instructions instance was replaced by a badly-behaved plugin.");

            // Create the instructions file containing item dependency information
            await NipkgHelpers.GenerateInstructionsFileAsync(distributionBuilder, instructions, _payloadDir);

            // Build the .nipkg file into the output directory
            await NipkgHelpers.GenerateNipkgAsync(distributionBuilder, _baseVelleviaOutputDir, distributionDefinition.OutputDirectory);
        }

        /// <summary>
        /// Layout: &lt;temp&gt;\&lt;DistributionName&gt;\control and
        /// &lt;temp&gt;\&lt;DistributionName&gt;\data. Each step that fails to delete or create a
        /// directory aborts the build.
        /// </summary>
        private void ConstructDirectories(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder, TemporaryBuildDirectory baseTempDir)
        {
            // Set up the *unique* base output directory - e.g. [BUILD OUTPUT]\MyNipkg
            _baseVelleviaOutputDir = LongPath.Combine(baseTempDir.DirectoryPath, distributionDefinition.DistributionName);

            // Check that build directory doesn't exist - if it does, delete so it's automatically up to date - can happen during repeated calls to the distribution build API (unit tests)
            if (LongPathDirectory.Exists(_baseVelleviaOutputDir))
            {
                if (!distributionBuilder.DeleteDirectory(_baseVelleviaOutputDir, true))
                {
                    throw new DistributionBuildAbortedDueToErrorException();
                }
            }

            // And create the control directory that contains information about this nipkg
            _controlDir = LongPath.Combine(_baseVelleviaOutputDir, VelleviaPackageOutputStrategyBase.ControlDirectoryName);
            if (!distributionBuilder.CreateDirectory(_controlDir))
            {
                throw new DistributionBuildAbortedDueToErrorException();
            }

            // And create the directory that contains the addon files
            _payloadDir = LongPath.Combine(_baseVelleviaOutputDir, VelleviaPackageOutputStrategyBase.DataDirectoryName);
            if (!distributionBuilder.CreateDirectory(_payloadDir))
            {
                throw new DistributionBuildAbortedDueToErrorException();
            }
        }

        /// <summary>
        /// These paths are pseudo-paths inside the payload, not real disk paths. An unsupported
        /// product logs an error and returns empty, so later Combine calls fall back to the payload
        /// root.
        /// </summary>
        internal static string GetAddonsDirectoryForProduct(DistributionBuildProductTarget product)
        {
            switch (product)
            {
                case DistributionBuildProductTarget.Shared:
                    return LongPath.Combine("ApplicationFiles_64", "National Instruments", AddonsDirectoryName);
                case DistributionBuildProductTarget.LabVIEWPdp:
                    return LongPath.Combine(VelleviaRootLocation.LabVIEWPdpDirectory64.GetPseudoPathString(), AddonsDirectoryName);
                case DistributionBuildProductTarget.LabVIEWTechPreview:
                    return LongPath.Combine(VelleviaRootLocation.LabVIEWTechPreviewDirectory64.GetPseudoPathString(), AddonsDirectoryName);
                case DistributionBuildProductTarget.LabVIEW:
                    return LongPath.Combine(VelleviaRootLocation.LabVIEWNxgDirectory64.GetPseudoPathString(), AddonsDirectoryName);
                default:
                    Log.ReportError(2876088048u, "Attempting to target a product that the distribution build does not support.");
                    return string.Empty;
            }
        }

        internal static string GetAddonsDirectoryForDistribution(DistributionDefinition definition)
        {
            return LongPath.Combine(
                GetAddonsDirectoryForProduct(definition.CurrentTargetedProductOrShared),
                definition.Company,
                definition.Product,
                $"{definition.DistributionName}-{PackageBuildHelpers.GetDistributionContentTypeString(definition.ContentType)}",
                definition.Version.ToString());
        }

        /// <summary>
        /// Gets the directory in the payload where a distribution member is placed
        /// </summary>
        public override string GetBasePayloadDirectory(DistributionBuilder distributionBuilder, IDistributionMemberContent distributionMember)
        {
            // Get the addons folder location
            string pseudoPath = distributionMember.RootLocation.GetPseudoPathString();

            // Add items that contain an install location to the global addons folder
            // (not the dependency target - that's used to put it somewhere specific in the Addons directory as determined by an install script)
            string finalPath;
            // The same condition as GenerateManifest: only Addons-rooted members with an
            // installable location go to the distribution's versioned folder, and other members
            // keep their own root pseudo-path.
            if (distributionMember.RootLocation == VelleviaRootLocation.Addons 
                && distributionMember.GetMemberContentType().HasInstallableLocation)
            {
                finalPath = GetAddonsDirectoryForDistribution(distributionBuilder.DistributionDefinition);
            }
            else
            {
                finalPath = pseudoPath;
            }

            // Put everything in the payload directory, obviously
            return LongPath.Combine(_payloadDir, finalPath, distributionMember.RelativeLocation);
        }

        /// <summary>
        /// Gets the file paths that will be the result of the a build proceeding
        /// </summary>
        /// <param name="distributionDefinition">the distribution definition to get the built assets for</param>
        /// <returns>an enumerable of the target build file paths</returns>
        internal static IEnumerable<string> GetBuiltNipkgFilePaths(DistributionDefinition distributionDefinition)
        {
            List<string> resultFiles = new List<string>();

            // Get the path for the main output NIPKG file
            DistributionOutput output = distributionDefinition.DistributionOutput;
            // The main package comes first, then one package per EULA member, using the same file
            // naming as the recorded build artifacts.
            resultFiles.Add(distributionDefinition.BuildPackageFilePath(VelleviaPackageDistributionOutputTypeBaseHelpers.GetVelleviaPackageName(output)));

            // Get the path for each EULA NIPKG
            foreach (var member in distributionDefinition.MemberItems.Where(m => m.MemberContentTypeId == "Eula"))
            {
                resultFiles.Add(distributionDefinition.BuildPackageFilePath(PackageBuildHelpers.GetEulaPackageName(member)));
            }

            return resultFiles;
        }
    }
}
